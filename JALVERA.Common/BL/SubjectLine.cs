/*
 * One content line of a subject; PostnatalGuideHelper.FormatTopic picks its HTML rendering by the
 * Type string.
 */
using System;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class SubjectLine
    {
        public SubjectLine() { }

        public string Type { get; set; }

        public string Content { get; set; }

        public string HRef { get; set; }

        public string HRefTitle { get; set; }

        public string FileName { get; set; }

    }
}
