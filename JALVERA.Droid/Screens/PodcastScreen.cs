using System;
using Android.Content;
using Android.Widget;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using JALVERA.Droid.Adapters;

namespace JALVERA.Droid.Screens
{
    /// <summary>
    /// Drawer page "Recommended Podcasts": lists the podcasts saved in the data folder, fetches them
    /// again from the data server when the page is created and on Refresh, and hands a tapped
    /// podcast's link to whatever app opens it.
    /// </summary>
    public class PodcastScreen : DataListScreen
    {
        private AppPodcasts myData = new AppPodcasts();

        // Used by the framework to re-create the fragment after the process was killed, with the
        // values HomeActivity gives.
        public PodcastScreen() : this(jalvera.droidapp.local.Constants.Application.Name, 1, null)
        {
        }

        /// <summary>
        /// piId is the number HomeActivity gives each drawer page (1); the page does not need it.
        /// </summary>
        public PodcastScreen(string psApplicationName, int piId, int? parentResourceMenu)
            : base(psApplicationName, parentResourceMenu, Resource.Layout.podcastscreen, Resource.Id.PodcastList, Resource.Menu.main_menu_podcasts, Resource.Id.menurefreshpodcastsdata)
        {
        }

        protected override void ListenForUpdate(EventHandler pobjHandler, bool pbListen)
        {
            if (pbListen) { PodcastManager.UpdateFinished += pobjHandler; } else { PodcastManager.UpdateFinished -= pobjHandler; }
        }

        protected override void RunUpdate()
        {
            PodcastManager.Update();
        }

        protected override IListAdapter GetSavedData()
        {
            myData = PodcastManager.GetPodcasts();
            return new PodcastListAdapter(Activity, myData.Podcasts);
        }

        protected override void OpenRow(int piPosition)
        {
            Podcast myItem = myData.Podcasts[piPosition];
            if (!string.IsNullOrEmpty(myItem.Url))
            {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(myItem.Url)));
            }
        }
    }
}
