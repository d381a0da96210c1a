/*
 * Describes one gestation-week choice as a code, the text shown for it and whether it is ticked;
 * the empty constructor lets it be created first and filled through its properties.
 */
using System;

namespace JALVERA.Common.BL
{
    [Serializable]
    public class GestationWeek
    {
        private string _ItemCode;
        private string _ItemText;
        private bool _Checked;

        public GestationWeek()
        {

        }

        public string ItemCode
        {
            get { return this._ItemCode; }
            set { _ItemCode = value; }
        }

        public string ItemText
        {
            get { return this._ItemText; }
            set { _ItemText = value; }

        }

        public bool Checked
        {
            get { return this._Checked; }
            set { _Checked = value; }

        }

    }
}
