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
    /// Drawer page "Social Media": lists the social media pages saved in the data folder, fetches
    /// them again from the data server when the page is created and on Refresh, and opens a tapped
    /// page in BrowserActivity.
    /// </summary>
    public class SocialMediaScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;
        private string ApplicationName = string.Empty;
        private int? miParentResourceMenu;
        private ListView myListView;
        private AppSocialMedias mySocialMedias = new AppSocialMedias();

        /// <summary>
        /// piId is the number HomeActivity gives each drawer page (1); the page does not need it.
        /// The parent menu id, when given, is added to this page's menu.
        /// </summary>
        public SocialMediaScreen(string psApplicationName, int piId, int? parentResourceMenu)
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
            View myView = inflater.Inflate(Resource.Layout.socialmediascreen, null);
            myListView = myView.FindViewById<ListView>(Resource.Id.SocialMediaList);
            myListView.ItemClick += OnItemClick;
            ShowData();
            return myView;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(Resource.Menu.main_menu_socialmedia, menu);
                if (miParentResourceMenu != null)
                {
                    inflater.Inflate(Convert.ToInt32(miParentResourceMenu), menu);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menurefreshsocialmediadata)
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
            SocialMediaManager.UpdateFinished -= OnUpdateFinished;
            SocialMediaManager.UpdateFinished += OnUpdateFinished;
            SocialMediaManager.Update();
        }

        private void OnUpdateFinished(object sender, EventArgs e)
        {
            SocialMediaManager.UpdateFinished -= OnUpdateFinished;
            if (Activity != null)
            {
                Activity.RunOnUiThread(ShowData);
            }
        }

        private void ShowData()
        {
            if (myListView != null && Activity != null)
            {
                mySocialMedias = SocialMediaManager.GetSocialMedias();
                myListView.Adapter = new SocialMediaListAdapter(Activity, mySocialMedias.SocialMedias);
            }
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            SocialMedia mySocialMedia = mySocialMedias.SocialMedias[e.Position];
            if (!string.IsNullOrEmpty(mySocialMedia.Url))
            {
                var intent = new Intent(Activity, typeof(BrowserActivity));
                intent.PutExtra("UrlFileName", mySocialMedia.Url);
                intent.PutExtra("UrlLocation", "External");
                intent.PutExtra("UrlTitle", mySocialMedia.Name);
                intent.PutExtra("ApplicationName", ApplicationName);
                intent.PutExtra("PDFTempFileName", "temp.pdf");
                StartActivity(intent);
            }
        }
    }
}
