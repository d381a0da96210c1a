namespace JALVERA.Common.BL.Managers
{
    public static class GestationManager
    {

        /// <summary>
        /// The labels keep list order, so an index from FindGestationArrayPosition addresses this
        /// array.
        /// </summary>
        public static string[] GetGestationStringList()
        {
            GestationWeekList lobjGestationWeekList = GetGestationWeekList();

            string[] lstrArray1 = new string[lobjGestationWeekList.Items.Count];

            for (int i = 0; i < lobjGestationWeekList.Items.Count; i++)
            {
                lstrArray1[i] = lobjGestationWeekList.Items[i].ItemText;
            }

            return lstrArray1;
        }


        public static GestationWeekList GetGestationWeekList()
        {
            GestationWeekList lobjGestationWeekList = new GestationWeekList();

            // Descending from 38 to 23 gives 16 entries. Week w sits at index 38 - w: index 0 is
            // "≥ 38 Weeks" and index 15 is "23 Weeks".
            for (int i = 38; i >= 23; i--)
            {
                GestationWeek lobjGestation = new GestationWeek();
                lobjGestation.Checked = false;
                lobjGestation.ItemCode = i.ToString();
                if (i <= 37)
                {
                    lobjGestation.ItemText = string.Format("{0} Weeks", i);
                }
                else
                {
                    lobjGestation.ItemText = string.Format("≥ {0} Weeks", i);
                }
                lobjGestationWeekList.Items.Add(lobjGestation);
            }

            return lobjGestationWeekList;
        }

        /// <summary>
        /// Compares exact label text, including "≥" and " Weeks". Returns -1 when nothing matches.
        /// </summary>
        public static int FindGestationArrayPosition(string psGestationText)
        {
            int liReturn = -1;

            GestationWeekList aobjWeekList = GetGestationWeekList();

            for (int i = 0; i < aobjWeekList.Items.Count; i++)
            {
                if (psGestationText == aobjWeekList.Items[i].ItemText)
                {
                    liReturn = i;
                    break;
                }
            }

            return liReturn;

        }
    }
}
