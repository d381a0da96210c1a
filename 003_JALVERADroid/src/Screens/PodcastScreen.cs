using System;
using Android.Content;
using Android.OS;
using Android.Views;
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
    public class PodcastScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;
        private string ApplicationName = string.Empty;
        private int? miParentResourceMenu;
        private ListView myListView;
        private AppPodcasts myPodcasts = new AppPodcasts();

        /// <summary>
        /// piId is the number HomeActivity gives each drawer page (1); the page does not need it.
        /// The parent menu id, when given, is added to this page's menu.
        /// </summary>
        public PodcastScreen(string psApplicationName, int piId, int? parentResourceMenu)
        {
            RetainInstance = true;
            ApplicationName = psApplicationName;
            miParentResourceMenu = parentResourceMenu;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;
            UpdateData();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View myView = inflater.Inflate(Resource.Layout.podcastscreen, null);
            myListView = myView.FindViewById<ListView>(Resource.Id.PodcastList);
            myListView.ItemClick += OnItemClick;
            ShowData();
            return myView;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(Resource.Menu.main_menu_podcasts, menu);
                if (miParentResourceMenu != null)
                {
                    inflater.Inflate(Convert.ToInt32(miParentResourceMenu), menu);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menurefreshpodcastsdata)
            {
                UpdateData();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The download ends later, when UpdateFinished comes; what was saved before stays listed
        /// until then, and stays when the download fails.
        /// </summary>
        private void UpdateData()
        {
            PodcastManager.UpdateFinished -= OnUpdateFinished;
            PodcastManager.UpdateFinished += OnUpdateFinished;
            PodcastManager.Update();
        }

        private void OnUpdateFinished(object sender, EventArgs e)
        {
            PodcastManager.UpdateFinished -= OnUpdateFinished;
            if (Activity != null)
            {
                Activity.RunOnUiThread(ShowData);
            }
        }

        private void ShowData()
        {
            if (myListView != null && Activity != null)
            {
                myPodcasts = PodcastManager.GetPodcasts();
                myListView.Adapter = new PodcastListAdapter(Activity, myPodcasts.Podcasts);
            }
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Podcast myPodcast = myPodcasts.Podcasts[e.Position];
            if (!string.IsNullOrEmpty(myPodcast.Url))
            {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(myPodcast.Url)));
            }
        }
    }
}
