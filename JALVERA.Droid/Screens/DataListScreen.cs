using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace JALVERA.Droid.Screens
{
    /// <summary>
    /// A drawer page fed by the data server (Support, Other Apps, Contributors, Social Media,
    /// Podcasts): it lists what its manager saved in the data folder, runs the manager's Update
    /// when the page is created and on Refresh, lists again when UpdateFinished comes, and opens a
    /// tapped row. The page's menu shows only while gbMenuIsActive; the parent menu id, when given,
    /// is added to it.
    /// </summary>
    public abstract class DataListScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;
        protected string ApplicationName = string.Empty;
        private int? miParentResourceMenu;
        private int miLayout;
        private int miList;
        private int miMenu;
        private int miRefreshItem;
        private ListView myListView;

        protected DataListScreen(string psApplicationName, int? parentResourceMenu, int piLayout, int piList, int piMenu, int piRefreshItem)
        {
            RetainInstance = true;
            ApplicationName = psApplicationName;
            miParentResourceMenu = parentResourceMenu;
            miLayout = piLayout;
            miList = piList;
            miMenu = piMenu;
            miRefreshItem = piRefreshItem;
        }

        /// <summary>
        /// Adds (pbListen) or removes the handler on the manager's UpdateFinished event.
        /// </summary>
        protected abstract void ListenForUpdate(EventHandler pobjHandler, bool pbListen);

        protected abstract void RunUpdate();

        /// <summary>
        /// Reads what the manager saved and returns the adapter that lists it.
        /// </summary>
        protected abstract IListAdapter GetSavedData();

        protected abstract void OpenRow(int piPosition);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;
            UpdateData();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View myView = inflater.Inflate(miLayout, null);
            myListView = myView.FindViewById<ListView>(miList);
            myListView.ItemClick += (sender, e) => OpenRow(e.Position);
            ShowData();
            return myView;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(miMenu, menu);
                if (miParentResourceMenu != null)
                {
                    inflater.Inflate(Convert.ToInt32(miParentResourceMenu), menu);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == miRefreshItem)
            {
                UpdateData();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The download ends later, when UpdateFinished comes; what was saved before stays listed
        /// until then, and stays when the download fails. The managers' events are static, so the
        /// handler is added once and removes itself.
        /// </summary>
        private void UpdateData()
        {
            ListenForUpdate(OnUpdateFinished, false);
            ListenForUpdate(OnUpdateFinished, true);
            RunUpdate();
        }

        private void OnUpdateFinished(object sender, EventArgs e)
        {
            ListenForUpdate(OnUpdateFinished, false);
            if (Activity != null)
            {
                Activity.RunOnUiThread(ShowData);
            }
        }

        private void ShowData()
        {
            if (myListView != null && Activity != null)
            {
                myListView.Adapter = GetSavedData();
            }
        }

        /// <summary>
        /// Opens a row's page in BrowserActivity; psDefaultPDFSetting is the PDF setting used
        /// until the user picks one.
        /// </summary>
        protected void OpenInBrowser(string psUrl, string psTitle, string psDefaultPDFSetting)
        {
            var intent = new Intent(Activity, typeof(BrowserActivity));
            intent.PutExtra("UrlFileName", psUrl);
            intent.PutExtra("UrlLocation", "External");
            intent.PutExtra("UrlTitle", psTitle);
            intent.PutExtra("ApplicationName", ApplicationName);
            intent.PutExtra("PDFTempFileName", "temp.pdf");
            intent.PutExtra("DefaultPDFSetting", psDefaultPDFSetting);
            StartActivity(intent);
        }
    }
}
