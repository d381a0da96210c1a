/*
 * Reads the app's reference data for callers: a fixed BSA range table built in code, and UI
 * layouts, notes, settings, podcasts, other apps and social media entries deserialized from XML
 * files found by gluing a directory prefix to a file name. Each loader opens its file afresh on
 * every call and nothing is cached, so the single-item lookups reparse the whole file each time
 * and then scan it for the first matching ID. Only the BSA and UI loaders record failures in
 * ErrorMessage; the other loaders swallow any exception and return whatever object they hold at
 * that point.
 */
using JALVERA.Common.BL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace JALVERA.Common.DAL
{
    public static partial class DataManager
    {
        #region baby
        #endregion

        #region BSA
        /// <summary>
        /// Builds the table in memory and never reads a file. Bounds and values are passed to
        /// BSARange as strings with three decimals, in ascending order. Each range starts one
        /// thousandth above the previous upper bound. Bands are 0.5 wide from 1.250 to 9.749, then
        /// 9.750 to 10.499 is 0.75 wide, then 1 wide up to 27.499, and wider above that, ending at
        /// 100.000.
        /// </summary>
        public static BSAFigures GetBSAFigures()
        {
            BSAFigures loBSAFigures = new BSAFigures();
            // If any BSARange construction throws, BSARanges is never assigned and keeps the
            // default that BSAFigures gives it. The error text is stored on the same object that
            // is returned.
            try
            {
                List<BSARange> loBSARanges = new List<BSARange>();

                loBSARanges.Add(new BSARange("0.000", "1.249", "0.100"));
                loBSARanges.Add(new BSARange("1.250", "1.749", "0.130"));
                loBSARanges.Add(new BSARange("1.750", "2.249", "0.160"));
                loBSARanges.Add(new BSARange("2.250", "2.749", "0.190"));
                loBSARanges.Add(new BSARange("2.750", "3.249", "0.210"));
                loBSARanges.Add(new BSARange("3.250", "3.749", "0.240"));
                loBSARanges.Add(new BSARange("3.750", "4.249", "0.260"));
                loBSARanges.Add(new BSARange("4.250", "4.749", "0.280"));
                loBSARanges.Add(new BSARange("4.750", "5.249", "0.300"));
                loBSARanges.Add(new BSARange("5.250", "5.749", "0.320"));
                loBSARanges.Add(new BSARange("5.750", "6.249", "0.340"));
                loBSARanges.Add(new BSARange("6.250", "6.749", "0.360"));
                loBSARanges.Add(new BSARange("6.750", "7.249", "0.380"));
                loBSARanges.Add(new BSARange("7.250", "7.749", "0.400"));
                loBSARanges.Add(new BSARange("7.750", "8.249", "0.420"));
                loBSARanges.Add(new BSARange("8.250", "8.749", "0.440"));
                loBSARanges.Add(new BSARange("8.750", "9.249", "0.460"));
                loBSARanges.Add(new BSARange("9.250", "9.749", "0.470"));
                loBSARanges.Add(new BSARange("9.750", "10.499", "0.490"));
                loBSARanges.Add(new BSARange("10.500", "11.499", "0.530"));
                loBSARanges.Add(new BSARange("11.500", "12.499", "0.560"));
                loBSARanges.Add(new BSARange("12.500", "13.499", "0.590"));
                loBSARanges.Add(new BSARange("13.500", "14.499", "0.620"));
                loBSARanges.Add(new BSARange("14.500", "15.499", "0.650"));
                loBSARanges.Add(new BSARange("15.500", "16.499", "0.680"));
                loBSARanges.Add(new BSARange("16.500", "17.499", "0.710"));
                loBSARanges.Add(new BSARange("17.500", "18.499", "0.740"));
                loBSARanges.Add(new BSARange("18.500", "19.499", "0.770"));
                loBSARanges.Add(new BSARange("19.500", "20.499", "0.790"));
                loBSARanges.Add(new BSARange("20.500", "21.499", "0.820"));
                loBSARanges.Add(new BSARange("21.500", "22.499", "0.850"));
                loBSARanges.Add(new BSARange("22.500", "23.499", "0.870"));
                loBSARanges.Add(new BSARange("23.500", "24.499", "0.900"));
                loBSARanges.Add(new BSARange("24.500", "25.499", "0.920"));
                loBSARanges.Add(new BSARange("25.500", "26.499", "0.950"));
                loBSARanges.Add(new BSARange("26.500", "27.499", "0.970"));
                loBSARanges.Add(new BSARange("27.500", "29.499", "1.000"));
                loBSARanges.Add(new BSARange("29.500", "34.499", "1.100"));
                loBSARanges.Add(new BSARange("34.500", "38.499", "1.200"));
                loBSARanges.Add(new BSARange("38.500", "43.499", "1.300"));
                loBSARanges.Add(new BSARange("43.500", "48.499", "1.400"));
                loBSARanges.Add(new BSARange("48.500", "53.499", "1.500"));
                loBSARanges.Add(new BSARange("53.500", "58.499", "1.600"));
                loBSARanges.Add(new BSARange("58.500", "64.499", "1.700"));
                loBSARanges.Add(new BSARange("64.500", "69.499", "1.800"));
                loBSARanges.Add(new BSARange("69.500", "75.499", "1.900"));
                loBSARanges.Add(new BSARange("75.500", "81.499", "2.000"));
                loBSARanges.Add(new BSARange("81.500", "87.499", "2.100"));
                loBSARanges.Add(new BSARange("87.500", "93.499", "2.200"));
                loBSARanges.Add(new BSARange("93.500", "100.000", "2.300"));

                // The list is attached only after all entries are added, so a caller never sees a
                // partly filled table.
                loBSAFigures.BSARanges = loBSARanges;
            }
            catch (Exception ex)
            {
                loBSAFigures.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }
            return loBSAFigures;
        }
        #endregion

        #region GENERAL APP METHODS
        /// <summary>
        /// The prefix and file name are joined without a separator, so the prefix must already end
        /// in one. For example, "Data/" plus "ui.xml" gives "Data/ui.xml".
        /// </summary>
        public static AppUIControls GetUIControls(string psDirectoryPrefix, string psFilename)
        {
            AppUIControls loAppUIControls = new AppUIControls();
            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, psFilename);
            // A missing file or malformed XML lands in the catch. Because the assignment of the
            // deserialized object never ran, the fresh AppUIControls is the one returned, and it
            // carries the error text.
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppUIControls));
                    loAppUIControls = (AppUIControls)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                loAppUIControls.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }

            return loAppUIControls;
        }

        /// <summary>
        /// Walks the tree from devices to pages to perspectives and returns the first perspective
        /// that fits the requested orientation. When nothing fits, it returns a new UIPerspective
        /// that carries the load error text, if any, and a not-found message.
        /// </summary>
        public static UIPerspective GetUIPerspective(string psDirectoryPrefix, string psFilename, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            UIPerspective loUIPerspective = new UIPerspective();
            AppUIControls loAppUiControls = GetUIControls(psDirectoryPrefix, psFilename);
            // The error is copied before the search, so it survives on the not-found result. A
            // perspective that is found is returned as is, without this copy.
            loUIPerspective.ErrorMessage = loAppUiControls.ErrorMessage;
            foreach (UIDevice loUIDevice in loAppUiControls.UIDevices)
            {
                if (loUIDevice.Name == psUIDeviceName)
                {
                    foreach (UIPage loUIPage in loUIDevice.UIPages)
                    {
                        if (loUIPage.Name == psUIPageName)
                        {
                            foreach (UIPerspective loUIPerspectiveCheck in loUIPage.UIPerspectives)
                            {
                                // Besides an exact match, a stored "Landscape" accepts a request
                                // for "LandscapeLeft" or "LandscapeRight", and a stored "Portrait"
                                // accepts "PortraitUpsideDown". For example, asking for
                                // "LandscapeRight" against stored ["Portrait", "Landscape"]
                                // returns the second entry. Because the first hit wins, list order
                                // decides between a generic and an exact entry.
                                if (loUIPerspectiveCheck.Orientation == psUIPerspectiveOrientation || (loUIPerspectiveCheck.Orientation == "Landscape" && (psUIPerspectiveOrientation == "LandscapeLeft" || psUIPerspectiveOrientation == "LandscapeRight") || (loUIPerspectiveCheck.Orientation == "Portrait" && psUIPerspectiveOrientation == "PortraitUpsideDown")))
                                {
                                    // The message is set on the deserialized object itself, and
                                    // that object is what the caller gets back.
                                    loUIPerspectiveCheck.InfoMessage = "UIPerspective found";
                                    return loUIPerspectiveCheck;
                                }
                            }
                        }
                    }
                }
            }
            loUIPerspective.InfoMessage = "UIPerspective not found";
            return loUIPerspective;
        }

        /// <summary>
        /// Always reads "notes.xml" under the prefix. If the file is missing or malformed, the
        /// empty catch returns the freshly constructed AppNotes with no error text, so a failure
        /// looks the same as an empty result.
        /// </summary>
        public static AppNotes GetNotes(string psDirectoryPrefix)
        {
            AppNotes loAppNotes = new AppNotes();
            string msComFile = "notes.xml";
            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppNotes));
                    loAppNotes = (AppNotes)serializer.Deserialize(reader);
                }
            }
            catch { }
            return loAppNotes;
        }

        /// <summary>
        /// Reloads notes.xml on every call and returns the first note whose ID equals piID. A miss
        /// returns a default-constructed Note, which a caller can tell apart only by its field
        /// values.
        /// </summary>
        public static Note GetNote(string psDirectoryPrefix, int piID)
        {
            Note loNote = new Note();
            foreach (Note s in GetNotes(psDirectoryPrefix).Notes)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loNote;
        }

        /// <summary>
        /// Same pattern as GetNotes, for "settings.xml": any failure silently yields the new
        /// AppSettings.
        /// </summary>
        public static AppSettings GetSettings(string psDirectoryPrefix)
        {
            AppSettings loAppSettings = new AppSettings();
            string msComFile = "settings.xml";

            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    loAppSettings = (AppSettings)serializer.Deserialize(reader);
                }
            }
            catch { }
            return loAppSettings;
        }

        /// <summary>
        /// Matches AppID with ordinal, case-sensitive string equality, and the first match wins. A
        /// miss returns a new Setting.
        /// </summary>
        public static Setting GetSettingForAppId(string psDirectoryPrefix, string piAppID)
        {
            Setting loSetting = new Setting();
            foreach (Setting s in GetSettings(psDirectoryPrefix).Settings)
            {
                if (s.AppID == piAppID)
                {
                    return s;
                }
            }
            return loSetting;
        }

        /// <summary>
        /// Same load-and-swallow pattern for "podcasts.xml".
        /// </summary>
        public static AppPodcasts GetPodcasts(string psDirectoryPrefix)
        {
            AppPodcasts loAppPodcasts = new AppPodcasts();
            string msComFile = "podcasts.xml";
            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppPodcasts));
                    loAppPodcasts = (AppPodcasts)serializer.Deserialize(reader);
                }
            }
            catch { }
            return loAppPodcasts;
        }

        /// <summary>
        /// Linear scan of a freshly loaded podcast list by ID, with a default Podcast when nothing
        /// matches.
        /// </summary>
        public static Podcast GetPodcast(string psDirectoryPrefix, int piID)
        {
            Podcast loPodcast = new Podcast();
            foreach (Podcast s in GetPodcasts(psDirectoryPrefix).Podcasts)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loPodcast;
        }

        /// <summary>
        /// Loads "otherapps.xml" and then filters it in place. Both filtering steps run inside the
        /// try, so an exception there returns the object with whatever changes were already made.
        /// </summary>
        public static AppOtherApps GetOtherApps(string psDirectoryPrefix, string psIgnoreAppList, bool pbShowGoogleApps)
        {
            AppOtherApps loAppOtherApps = new AppOtherApps();
            string msComFile = "otherapps.xml";

            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppOtherApps));
                    loAppOtherApps = (AppOtherApps)serializer.Deserialize(reader);

                    //get rid of the ignored app if necessary
                    if (psIgnoreAppList != string.Empty)
                    {
                        // The index is found first and removed after the loop, because removing
                        // from a list while a foreach walks it throws. If several entries share
                        // the AppleID, the last one's index wins, so only that one entry is
                        // removed.
                        int loIndexToRemove = -1;
                        int listIndex = 0;
                        //first find the index
                        foreach (OtherApp loOtherApp in loAppOtherApps.OtherApps)
                        {
                            if (loOtherApp.AppleID == psIgnoreAppList)
                            {
                                loIndexToRemove = listIndex;
                            }
                            listIndex++;
                        }
                        //then remove it
                        if (loIndexToRemove > -1)
                        {
                            loAppOtherApps.OtherApps.RemoveAt(loIndexToRemove);
                        }
                    }

                    //get rid of the google apps if required
                    if (!pbShowGoogleApps)
                    {
                        foreach (OtherApp loOtherApp in loAppOtherApps.OtherApps)
                        {
                            loOtherApp.UrlGoogle = string.Empty;
                        }
                    }
                }
            }
            catch { }
            return loAppOtherApps;
        }

        /// <summary>
        /// Applies the filters from the other overload, then reorders the list. The match on
        /// "Apple" and "Android" is exact and case-sensitive. Any other value, including null,
        /// leaves the file order after filtering.
        /// </summary>
        public static AppOtherApps GetOtherApps(string psDirectoryPrefix, string psIgnoreAppList, bool pbShowGoogleApps, string psSortBy)
        {
            AppOtherApps loAppOtherApps = new AppOtherApps();
            loAppOtherApps = GetOtherApps(psDirectoryPrefix, psIgnoreAppList, pbShowGoogleApps);

            switch (psSortBy)
            {
                case "Apple":
                    // OrderBy is a stable sort, so entries with equal OrderApple values keep their
                    // relative file order.
                    loAppOtherApps.OtherApps = loAppOtherApps.OtherApps.OrderBy(f => f.OrderApple).ToList();
                    break;
                case "Android":
                    loAppOtherApps.OtherApps = loAppOtherApps.OtherApps.OrderBy(f => f.OrderAndroid).ToList();
                    break;
                default:
                    break;
            }

            return loAppOtherApps;
        }

        public static OtherApp GetOtherApp(string psDirectoryPrefix, int piID)
        {
            OtherApp loOtherApp = new OtherApp();
            // Passes an empty ignore value and true, so nothing is removed and UrlGoogle stays
            // intact for the lookup.
            foreach (OtherApp s in GetOtherApps(psDirectoryPrefix, "", true).OtherApps)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loOtherApp;
        }

        /// <summary>
        /// Same load-and-swallow pattern for "socialmedia.xml".
        /// </summary>
        public static AppSocialMedias GetSocialMedias(string psDirectoryPrefix)
        {
            AppSocialMedias loAppSocialMedias = new AppSocialMedias();
            string msComFile = "socialmedia.xml";

            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSocialMedias));
                    loAppSocialMedias = (AppSocialMedias)serializer.Deserialize(reader);
                }
            }
            catch { }
            return loAppSocialMedias;
        }

        /// <summary>
        /// The first SocialMedia with a matching ID wins; otherwise a new instance is returned.
        /// </summary>
        public static SocialMedia GetSocialMedia(string psDirectoryPrefix, int piID)
        {
            SocialMedia loSocialMedia = new SocialMedia();
            foreach (SocialMedia s in GetSocialMedias(psDirectoryPrefix).SocialMedias)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loSocialMedia;
        }

        /// <summary>
        /// Searches the Contributors collection that GetContributors returns for psAppleID, and
        /// returns the first entry whose ID equals piID, or a new Contributor.
        /// </summary>
        public static Contributor GetContributor(string psDirectoryPrefix, string psAppleID, int piID)
        {
            Contributor loContributor = new Contributor();
            foreach (Contributor s in GetContributors(psDirectoryPrefix, psAppleID).Contributors)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loContributor;
        }

        /// <summary>
        /// Calls GetSupports with the given file name and an empty string as the third argument,
        /// then returns the first Support whose ID equals piID, or a new Support.
        /// </summary>
        public static Support GetSupport(string psDirectoryPrefix, string psXMLFileName, int piID)
        {
            Support loSupport = new Support();
            foreach (Support s in GetSupports(psDirectoryPrefix, psXMLFileName, "").Supports)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loSupport;
        }



        #endregion
    }
}
