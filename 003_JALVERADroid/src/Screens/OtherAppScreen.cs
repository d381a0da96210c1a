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
    /// Drawer page "Other Apps": lists the other apps saved in the data folder, without this app
    /// (psAppId) and in the Android order, fetches them again from the data server when the page
    /// is created and on Refresh, and hands a tapped app's store link to the store app.
    /// </summary>
    public class OtherAppScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;
        private string ApplicationName = string.Empty;
        private string msAppId = string.Empty;
        private int? miParentResourceMenu;
        private ListView myListView;
        private AppOtherApps myOtherApps = new AppOtherApps();

        /// <summary>
        /// piId is the number HomeActivity gives each drawer page (1); the page does not need it.
        /// The parent menu id, when given, is added to this page's menu.
        /// </summary>
        public OtherAppScreen(string psApplicationName, string psAppId, int piId, int? parentResourceMenu)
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
            View myView = inflater.Inflate(Resource.Layout.otherappscreen, null);
            myListView = myView.FindViewById<ListView>(Resource.Id.OtherAppList);
            myListView.ItemClick += OnItemClick;
            ShowData();
            return myView;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(Resource.Menu.main_menu_otherapps, menu);
                if (miParentResourceMenu != null)
                {
                    inflater.Inflate(Convert.ToInt32(miParentResourceMenu), menu);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menurefreshotherappsdata)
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
            OtherAppManager.UpdateFinished -= OnUpdateFinished;
            OtherAppManager.UpdateFinished += OnUpdateFinished;
            OtherAppManager.Update();
        }

        private void OnUpdateFinished(object sender, EventArgs e)
        {
            OtherAppManager.UpdateFinished -= OnUpdateFinished;
            if (Activity != null)
            {
                Activity.RunOnUiThread(ShowData);
            }
        }

        private void ShowData()
        {
            if (myListView != null && Activity != null)
            {
                myOtherApps = OtherAppManager.GetOtherApps(msAppId, true, OtherApp.SortBy.Android);
                myListView.Adapter = new OtherAppListAdapter(Activity, myOtherApps.OtherApps, ApplicationName);
            }
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            OtherApp myOtherApp = myOtherApps.OtherApps[e.Position];
            if (!string.IsNullOrEmpty(myOtherApp.UrlGoogle))
            {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(myOtherApp.UrlGoogle)));
            }
        }
    }
}
