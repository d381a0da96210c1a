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
    /// Drawer page "Contributors": lists the contributors saved in the data folder, with the extra
    /// contributors of this app (psAppId) among them, fetches them again from the data server when
    /// the page is created and on Refresh, and opens a tapped contributor's page in BrowserActivity.
    /// </summary>
    public class ContributorScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;
        private string ApplicationName = string.Empty;
        private string msAppId = string.Empty;
        private int? miParentResourceMenu;
        private ListView myListView;
        private AppContributors myContributors = new AppContributors();

        /// <summary>
        /// piId is the number HomeActivity gives each drawer page (1); the page does not need it.
        /// The parent menu id, when given, is added to this page's menu.
        /// </summary>
        public ContributorScreen(string psApplicationName, string psAppId, int piId, int? parentResourceMenu)
        {
            RetainInstance = true;
            ApplicationName = psApplicationName;
            msAppId = psAppId;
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
            View myView = inflater.Inflate(Resource.Layout.contributorscreen, null);
            myListView = myView.FindViewById<ListView>(Resource.Id.ContributorList);
            myListView.ItemClick += OnItemClick;
            ShowData();
            return myView;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(Resource.Menu.main_menu_contributor, menu);
                if (miParentResourceMenu != null)
                {
                    inflater.Inflate(Convert.ToInt32(miParentResourceMenu), menu);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menurefreshcontributordata)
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
            ContributorManager.UpdateFinished -= OnUpdateFinished;
            ContributorManager.UpdateFinished += OnUpdateFinished;
            ContributorManager.Update();
        }

        private void OnUpdateFinished(object sender, EventArgs e)
        {
            ContributorManager.UpdateFinished -= OnUpdateFinished;
            if (Activity != null)
            {
                Activity.RunOnUiThread(ShowData);
            }
        }

        private void ShowData()
        {
            if (myListView != null && Activity != null)
            {
                myContributors = ContributorManager.GetContributors(msAppId);
                myListView.Adapter = new ContributorListAdapter(Activity, myContributors.Contributors);
            }
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Contributor myContributor = myContributors.Contributors[e.Position];
            if (!string.IsNullOrEmpty(myContributor.Url))
            {
                var intent = new Intent(Activity, typeof(BrowserActivity));
                intent.PutExtra("UrlFileName", myContributor.Url);
                intent.PutExtra("UrlLocation", "External");
                intent.PutExtra("UrlTitle", myContributor.Name);
                intent.PutExtra("ApplicationName", ApplicationName);
                intent.PutExtra("PDFTempFileName", "temp.pdf");
                StartActivity(intent);
            }
        }
    }
}
