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
    /// Drawer page "Support": lists the support entries saved under the app's XML file name,
    /// fetches that file (with its images and the files it names, such as the instructions page)
    /// again from the data server when the page is created and on Refresh, and opens a tapped
    /// entry in BrowserActivity. Header rows have no link.
    /// </summary>
    public class SupportScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;
        private string ApplicationName = string.Empty;
        private string msXmlFileName = string.Empty;
        private string msPDFSetting = string.Empty;
        private int? miParentResourceMenu;
        private ListView myListView;
        private AppSupports mySupports = new AppSupports();

        /// <summary>
        /// psPDFSetting is the PDF setting the app uses until the user picks one (BrowserActivity's
        /// DefaultPDFSetting). piId is the number HomeActivity gives each drawer page (1); the page
        /// does not need it. The parent menu id, when given, is added to this page's menu.
        /// </summary>
        public SupportScreen(string psApplicationName, string psXmlFileName, int piId, string psPDFSetting, int? parentResourceMenu)
        {
            RetainInstance = true;
            ApplicationName = psApplicationName;
            msXmlFileName = psXmlFileName;
            msPDFSetting = psPDFSetting;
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
            View myView = inflater.Inflate(Resource.Layout.supportscreen, null);
            myListView = myView.FindViewById<ListView>(Resource.Id.SupportList);
            myListView.ItemClick += OnItemClick;
            ShowData();
            return myView;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(Resource.Menu.main_menu_support, menu);
                if (miParentResourceMenu != null)
                {
                    inflater.Inflate(Convert.ToInt32(miParentResourceMenu), menu);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menurefreshsupportdata)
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
            SupportManager.UpdateFinished -= OnUpdateFinished;
            SupportManager.UpdateFinished += OnUpdateFinished;
            SupportManager.Update(msXmlFileName);
        }

        private void OnUpdateFinished(object sender, EventArgs e)
        {
            SupportManager.UpdateFinished -= OnUpdateFinished;
            if (Activity != null)
            {
                Activity.RunOnUiThread(ShowData);
            }
        }

        private void ShowData()
        {
            if (myListView != null && Activity != null)
            {
                mySupports = SupportManager.GetSupports(msXmlFileName, string.Empty);
                myListView.Adapter = new SupportListAdapter(Activity, mySupports.Supports);
            }
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Support mySupport = mySupports.Supports[e.Position];
            if (!string.IsNullOrEmpty(mySupport.Url))
            {
                var intent = new Intent(Activity, typeof(BrowserActivity));
                intent.PutExtra("UrlFileName", mySupport.Url);
                intent.PutExtra("UrlLocation", "External");
                intent.PutExtra("UrlTitle", mySupport.Name);
                intent.PutExtra("ApplicationName", ApplicationName);
                intent.PutExtra("PDFTempFileName", "temp.pdf");
                intent.PutExtra("DefaultPDFSetting", msPDFSetting);
                StartActivity(intent);
            }
        }
    }
}
