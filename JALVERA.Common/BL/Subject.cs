/*
 * A named topic section with lines, buttons and links; the constructor creates no lists, so each
 * may be null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class Subject
    {
        [XmlAttributeAttribute()]
        public string SubjectName { get; set; }

        public List<SubjectLine> SubjectLines { get; set; }

        public List<SubjectButton> SubjectButtons { get; set; }

        public List<SubjectLink> SubjectLinks { get; set; }

        public Subject() { }
    }
}
