using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Class built for calculated dosages; every collection and the algorithm are created up front,
    /// so none is null after construction.
    /// </summary>
    public class ClassCalcDosage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClassCalcDosage()
        {
            m_ClassName = "";
            this.CalcDosages = new List<CalcDosage>();
            this.LinkClasses = new List<LinkClass>();
            this.Algorithm = new AlgorithmClass();
            // Placeholder texts shown until real header and footer content is assigned.
            this.HeaderContent = "Header";
            this.FooterContent = "Footer";
        }

        /// <summary>
        /// Name
        /// </summary>
        public string ClassName { get { return m_ClassName; } set { m_ClassName = value; } }
        /// <summary>
        /// Also set in the constructor, so ClassName starts as an empty string, never null.
        /// </summary>
        private string m_ClassName = "";

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get { return m_ID; } set { m_ID = value; } }
        /// <summary>
        /// No initialiser, so ID is 0 until assigned.
        /// </summary>
        private int m_ID;

        /// <summary>
        /// Header Content
        /// </summary>
        public string HeaderContent { get; set; }

        /// <summary>
        /// Footer Content
        /// </summary>
        public string FooterContent { get; set; }

        /// <summary>
        /// List of CalcDosages for the current class
        /// </summary>
        public List<CalcDosage> CalcDosages { get { return m_CalcDosages; } set { m_CalcDosages = value; } }
        private List<CalcDosage> m_CalcDosages;

        /// <summary>
        /// List of LinkClasses for the current class
        /// </summary>
        public List<LinkClass> LinkClasses { get { return m_LinkClasses; } set { m_LinkClasses = value; } }
        private List<LinkClass> m_LinkClasses;

        /// <summary>
        /// List of Dose Algorithms
        /// </summary>
        public AlgorithmClass Algorithm { get { return m_Algorithm; } set { m_Algorithm = value; } }
        private AlgorithmClass m_Algorithm;

    }
}
