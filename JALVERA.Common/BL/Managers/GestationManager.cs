/*
 * Builds the fixed list of gestation choices, from 38 weeks down to 23 weeks (16 entries), and
 * exposes it as objects, as display strings, or as the index of a given label. Each call rebuilds
 * the list, so the indexes from the string list and from FindGestationArrayPosition always line
 * up.
 */
#region Definitions

using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using JALVERA.Common.DAL;
using System.Security;
#endregion

namespace JALVERA.Common.BL.Managers
{
    public static class GestationManager
    {
        #region Get GestationWeekList methods
        /// <summary>
        /// Copies ItemText in list order, so array index n holds the same week as item n.
        /// </summary>
        public static string[] GetGestationStringList()
        {
            GestationWeekList myGestationWeekList = GetGestationWeekList();
            string[] myGestationWeekStrings = new string[myGestationWeekList.Items.Count];
            for (int gestationWeek = 0; gestationWeek < myGestationWeekList.Items.Count; gestationWeek++)
            {
                myGestationWeekStrings[gestationWeek] = myGestationWeekList.Items[gestationWeek].ItemText;
            }

            return myGestationWeekStrings;
        }

        public static GestationWeekList GetGestationWeekList()
        {
            GestationWeekList myGestationWeekList = new GestationWeekList();
            // Counts down so that index 0 is the oldest gestation.
            for (int gestationWeek = 38; gestationWeek >= 23; gestationWeek--)
            {
                GestationWeek myGestationWeek = new GestationWeek();
                myGestationWeek.Checked = false;
                myGestationWeek.ItemCode = gestationWeek.ToString();
                // Only 38 takes the "≥" form, since the loop stops there. For example, 38 gives "≥
                // 38 Weeks" and 30 gives "30 Weeks".
                if (gestationWeek <= 37)
                {
                    myGestationWeek.ItemText = string.Format("{0} Weeks", gestationWeek);
                }
                else
                {
                    myGestationWeek.ItemText = string.Format("≥ {0} Weeks", gestationWeek);
                }
                myGestationWeekList.Items.Add(myGestationWeek);
            }

            return myGestationWeekList;
        }

        /// <summary>
        /// Needs an exact, case-sensitive match on the display text. "36 Weeks" returns 2 (38→0,
        /// 37→1, 36→2), and unknown text returns -1.
        /// </summary>
        public static int FindGestationArrayPosition(string psGestationText)
        {
            int piSelectedPosition = -1;
            GestationWeekList myGestationWeekList = GetGestationWeekList();
            for (int i = 0; i < myGestationWeekList.Items.Count; i++)
            {
                if (psGestationText == myGestationWeekList.Items[i].ItemText)
                {
                    piSelectedPosition = i;
                    break;
                }
            }

            return piSelectedPosition;
        }
        #endregion

    }
}
