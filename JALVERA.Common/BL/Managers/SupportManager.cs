/*
 * Fetches AppSupports from DataManager with the Personal folder as the directory prefix, passing
 * the XML file name and the exclude list through unchanged. It also carries a helper that resolves
 * a file name inside a folder, or returns null when the result falls outside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JALVERA.Common;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;

namespace JALVERA.Common.BL.Managers
{
    public static partial class SupportManager
    {
        private static Object locker = new Object();

        private static bool isUpdating = false;

        private static string msDefaultDirectory
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/";
            }
        }

        public static AppSupports GetSupports(string psXMLFileName, string psExcludeList)
        {
            return DataManager.GetSupports(msDefaultDirectory, psXMLFileName, psExcludeList);
        }

        /// <summary>
        /// Uses the same containment rule as in SocialMediaManager: the folder gets one trailing
        /// separator and the full path must start with it.
        /// </summary>
        private static string GetPathInFolder(string psFolder, string psFileName)
        {
            string lsBase = System.IO.Path.GetFullPath(psFolder).TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;
            string lsFull = System.IO.Path.GetFullPath(lsBase + psFileName);
            return lsFull.StartsWith(lsBase, StringComparison.Ordinal) ? lsFull : null;
        }
        //============
    }
}
