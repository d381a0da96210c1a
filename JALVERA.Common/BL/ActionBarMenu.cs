/*
 * Holds an action bar's menu entries and which one is selected. It starts with an empty list and
 * an index of -1, below any list position, so nothing counts as chosen until a caller sets it.
 */
using System;
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    [Serializable]
    public class ActionBarMenu
    {
        private List<ActionBarMenuItem> _Items;
        private int _SelectedIndex;

        public ActionBarMenu()
        {
            this.Items = new List<ActionBarMenuItem>();
            this.SelectedIndex = -1;
            
        }

        public System.Collections.Generic.List<ActionBarMenuItem> Items
        {
            get { return this._Items; }
            set { _Items = value; }
        }

        public int SelectedIndex
        {
            get { return this._SelectedIndex; }
            set { _SelectedIndex = value; }
        }
    }
}
