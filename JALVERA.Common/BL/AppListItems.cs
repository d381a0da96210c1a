/*
 * Wraps a list of ListItem records, each carrying an id, code, name, description and checked flag,
 * and turns the whole wrapper into a string through XMLUtility.SerialiseToXML.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class AppListItems
    {
        public AppListItems()
        {
            ListItems = new List<ListItem>();
        }

        public List<ListItem> ListItems { get; set; }

        /// <summary>
        /// Passes this whole instance, including every item, to XMLUtility.SerialiseToXML and
        /// returns its result unchanged.
        /// </summary>
        public string Serialise()
        {
            return XMLUtility.SerialiseToXML(this);
        }
    }

    public class ListItem
    {

        // constructor
        public ListItem() { }

        private int m_Id;
        private bool m_Checked;
        /// <summary>
        /// The string fields start empty rather than null, so a new item reads back empty strings
        /// until they are set.
        /// </summary>
        private string m_Code = string.Empty;
        private string m_Name = string.Empty;
        private string m_Description = string.Empty;


        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public bool Checked
        {
            get { return m_Checked; }
            set { m_Checked = value; }
        }
    }
}
