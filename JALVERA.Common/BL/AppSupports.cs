/*
 * Groups two separate lists, one of Support items and one of DataFile items, with no link kept
 * between them.
 */
namespace JALVERA.Common.BL
{
    public class AppSupports
    {
        private System.Collections.Generic.List<Support> m_Supports;
        private System.Collections.Generic.List<DataFile> m_DataFiles;

        public AppSupports()
        {
            // Both lists start empty rather than null, so a new instance can be filled or looped
            // over at once.
            Supports = new System.Collections.Generic.List<Support>();
            DataFiles = new System.Collections.Generic.List<DataFile>();
        }

        public System.Collections.Generic.List<Support> Supports { get => m_Supports; set => m_Supports = value; }

        public System.Collections.Generic.List<DataFile> DataFiles { get => m_DataFiles; set => m_DataFiles = value; }
    }
}
