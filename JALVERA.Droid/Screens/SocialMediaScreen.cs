using System;
using Android.Content;
using Android.Widget;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using JALVERA.Droid.Adapters;

namespace JALVERA.Droid.Screens
{
    /// <summary>
    /// Drawer page "Social Media": lists the social media pages saved in the data folder, fetches
    /// them again from the data server when the page is created and on Refresh, and opens a tapped
    /// page in BrowserActivity.
    /// </summary>
    public class SocialMediaScreen : DataListScreen
    {
        private AppSocialMedias myData = new AppSocialMedias();

        // Used by the framework to re-create the fragment after the process was killed, with the
        // values HomeActivity gives.
        public SocialMediaScreen() : this(jalvera.droidapp.local.Constants.Application.Name, 1, null)
        {
        }

        /// <summary>
        /// piId is the number HomeActivity gives each drawer page (1); the page does not need it.
        /// </summary>
        public SocialMediaScreen(string psApplicationName, int piId, int? parentResourceMenu)
            : base(psApplicationName, parentResourceMenu, Resource.Layout.socialmediascreen, Resource.Id.SocialMediaList, Resource.Menu.main_menu_socialmedia, Resource.Id.menurefreshsocialmediadata)
        {
        }

        protected override void ListenForUpdate(EventHandler pobjHandler, bool pbListen)
        {
            if (pbListen) { SocialMediaManager.UpdateFinished += pobjHandler; } else { SocialMediaManager.UpdateFinished -= pobjHandler; }
        }

        protected override void RunUpdate()
        {
            SocialMediaManager.Update();
        }

        protected override IListAdapter GetSavedData()
        {
            myData = SocialMediaManager.GetSocialMedias();
            return new SocialMediaListAdapter(Activity, myData.SocialMedias);
        }

        protected override void OpenRow(int piPosition)
        {
            SocialMedia myItem = myData.SocialMedias[piPosition];
            if (!string.IsNullOrEmpty(myItem.Url))
            {
                OpenInBrowser(myItem.Url, myItem.Name, null);
            }
        }
    }
}
