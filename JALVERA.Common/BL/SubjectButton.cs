/*
 * Button record; Topic.GetMediaFilename returns Source for the first button of type Video or
 * Calculator.
 */
using System;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class SubjectButton
    {
        public SubjectButton() { }

        public string Type { get; set; }

        public string Text { get; set; }

        public string Source { get; set; }

        public string Name { get; set; }
    }
}
