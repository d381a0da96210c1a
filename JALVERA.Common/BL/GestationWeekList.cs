/*
 * Serializable container for GestationWeek entries; the constructor sets Items to an empty list,
 * so it stays non-null unless a caller assigns null.
 */
using System;
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    [Serializable]
    public class GestationWeekList
    {
        private List<GestationWeek> _Items;

        public GestationWeekList()
        {
            this.Items = new List<GestationWeek>();
        }

        public System.Collections.Generic.List<GestationWeek> Items
        {
            get { return this._Items; }
            set { _Items = value; }
        }

    }
}
