/*
 * A numbered topic made of subjects, with an Index parsed from Number and a search of its buttons
 * for the first Video or Calculator source, returning empty if there is none.
 */
using System;
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class Topic
    {
        public Topic() { BreakDown = new List<Subject>(); }

        public string Name { get; set; }
        public string Image { get; set; }
        public string Number { get; set; }
        public string Description { get; set; }

        public List<Subject> BreakDown { get; set; }

        /// <summary>
        /// Computed on each read through ToNumber: Number "7a" gives 7, and a non-numeric Number
        /// gives -1.
        /// </summary>
        public int Index { get { return Number.ToNumber(); } }

        public string GetMediaFilename()
        {
            foreach (Subject sb in BreakDown)
            {
                if (sb.SubjectButtons != null && sb.SubjectButtons.Count > 0)
                {
                    foreach (SubjectButton sbutt in sb.SubjectButtons)
                    {
                        if (sbutt.Type == "Video")
                            return sbutt.Source;

                        if (sbutt.Type == "Calculator")
                            return sbutt.Source;
                    }
                }
            }
            return string.Empty;
        }
    }
}
