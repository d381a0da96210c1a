/*
 * Keeps a cell's portrait and landscape heights as attributes, and four CellProperties objects,
 * algorithm and text for each orientation, as child elements. Every property only reads and writes
 * a backing field of the partial class.
 */
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public partial class CellAlgorithms
    {
        /// <summary>
        /// Leaves every property at its default: heights 0 and properties null.
        /// </summary>
        public CellAlgorithms()
        {
        }

        [XmlAttribute]
        public int CellHeightPortrait
        {
            get { return this.m_CellHeightPortrait; }
            set { m_CellHeightPortrait = value; }
        }

        [XmlAttribute]
        public int CellHeightLandscape
        {
            get { return this.m_CellHeightLandscape; }
            set { m_CellHeightLandscape = value; }
        }


        /// <summary>
        /// Algorithm and text each have a portrait and a landscape variant, matching the two height
        /// attributes above.
        /// </summary>
        public CellProperties AlgorithmPortrait
        {
            get { return this.m_AlgorithmPortrait; }
            set { m_AlgorithmPortrait = value; }
        }

        public CellProperties AlgorithmLandscape
        {
            get { return this.m_AlgorithmLandscape; }
            set { m_AlgorithmLandscape = value; }
        }

        public CellProperties TextPortrait
        {
            get { return this.m_TextPortrait; }
            set { m_TextPortrait = value; }
        }

        public CellProperties TextLandscape
        {
            get { return this.m_TextLandscape; }
            set { m_TextLandscape = value; }
        }
    }
}
