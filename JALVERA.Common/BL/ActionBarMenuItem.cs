/*
 * Describes one action bar menu entry by numeric ID, icon number and title, plus two state flags;
 * both constructors start each item unloaded and unselected.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    [Serializable()]
    public class ActionBarMenuItem
    {
        public ActionBarMenuItem()
        {
            // Initialise
            ID = 0;
            Icon = 0;
            Title = string.Empty;

            isFragmentLoaded = false;
            isSelected = false;
        }

        /// <summary>
        /// Both flags are reset here as in the parameterless constructor, so only the ID, icon and
        /// title differ between the two.
        /// </summary>
        public ActionBarMenuItem(int piID, int piIcon, string psTitle)
        {
            // Initialise
            ID = piID;
            Icon = piIcon;
            Title = psTitle;

            isFragmentLoaded = false;
            isSelected = false;
        }

        public int ID { get; set; }
        public int Icon { get; set; }
        public string Title { get; set; }
        public bool isFragmentLoaded { get; set; }
        public bool isSelected { get; set; }
    }

}
