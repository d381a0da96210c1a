using System;

using Android.App;

namespace JALVERA.Droid.AL
{
    /// <summary>
    /// Decides, each time the home screen starts, which one prompt the app shows: the disclaimer
    /// until it has been accepted, later now and then a review (or, in a lite version, a full
    /// version) prompt and a social media prompt. The home screen stores 9999 in "ReviewCounter"
    /// or "SocialNetworkCounter" once the user has answered for good and 0 to be asked later; in
    /// between, the counters count the starts.
    /// </summary>
    public static class StartUpChecks
    {
        /// <summary>
        /// Two apps name the same results differently, so each result has both names.
        /// </summary>
        public enum Actions
        {
            None = 0,
            DisplayDisclaimer = 1,
            Action_ShowDisclaimer = DisplayDisclaimer,
            RateApp1 = 2,
            Action_Rate = RateApp1,
            RateApp2 = 3,
            Action_RemoveAds = RateApp2,
            SocialNetwork1 = 4,
            Action_SocialMedia = SocialNetwork1
        }

        /// <summary>
        /// Set to "Y" by DisclaimerScreen when the user accepts the disclaimer.
        /// </summary>
        public const string DisclaimerAccepted = "DisclaimerAccepted";
        public const int NeverAskAgain = 9999;
        public const int StartsBeforeReview = 5;
        public const int StartsBeforeSocialNetwork = 8;

        public static Actions ShowDisclaimer(Activity pobjActivity, string psAppId, string psApplicationName, bool pbShowReview, bool pbIsLiteVersion)
        {
            if (ManagerPreference.GetString(pobjActivity, DisclaimerAccepted, "N", psApplicationName) != "Y")
            {
                return Actions.DisplayDisclaimer;
            }

            if ((pbShowReview || pbIsLiteVersion) && CountStart(pobjActivity, "ReviewCounter", StartsBeforeReview, psApplicationName))
            {
                return pbIsLiteVersion ? Actions.RateApp2 : Actions.RateApp1;
            }

            if (CountStart(pobjActivity, "SocialNetworkCounter", StartsBeforeSocialNetwork, psApplicationName))
            {
                return Actions.SocialNetwork1;
            }
            return Actions.None;
        }

        /// <summary>
        /// Adds this start to the counter and tells whether it has reached piStarts. A counter set
        /// to NeverAskAgain is left alone.
        /// </summary>
        static bool CountStart(Activity pobjActivity, string psCounter, int piStarts, string psApplicationName)
        {
            int liCount;
            int.TryParse(ManagerPreference.GetString(pobjActivity, psCounter, "0", psApplicationName), out liCount);
            if (liCount == NeverAskAgain)
            {
                return false;
            }

            liCount++;
            ManagerPreference.SetString(pobjActivity, psCounter, liCount.ToString(), psApplicationName);
            return liCount >= piStarts;
        }
    }
}
