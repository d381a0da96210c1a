/*
 * Link entry rendered by FormatTopic: RefNo names a "ref" anchor, and LinkType, upper-cased, is
 * appended to HRef.
 */
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class SubjectLink
    {
        public SubjectLink() { }

        public string RefNo { get; set; }

        public string HRef { get; set; }

        public string Text { get; set; }

        public string FileSize { get; set; }

        public string LinkType { get; set; }
    }
}
