namespace JALVERA.Common.BL
{
    using System;

    /// <summary>
    /// Selectable gestation week item; no XmlAttribute members, so values serialise as elements.
    /// </summary>
    [Serializable]
    public class GestationWeek
    {
        public GestationWeek() { }

        public string ItemCode { get; set; }

        public string ItemText { get; set; }

        public bool Checked { get; set; }
    }
}
