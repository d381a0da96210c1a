using System;
using Android.Content;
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
    public class SupportScreen : DataListScreen
    {
        private string msXmlFileName = string.Empty;
        private string msPDFSetting = string.Empty;
        private AppSupports mySupports = new AppSupports();

        // Used by the framework to re-create the fragment after the process was killed, with the
        // values HomeActivity gives.
        public SupportScreen() : this(jalvera.droidapp.local.Constants.Application.Name, jalvera.droidapp.local.Constants.XMLFileNames.SupportFilename, 1, jalvera.droidapp.local.Constants.Application.DefaultPDFSetting, null)
        {
        }

        /// <summary>
        /// psPDFSetting is the PDF setting the app uses until the user picks one (BrowserActivity's
        /// DefaultPDFSetting). piId is the number HomeActivity gives each drawer page (1); the page
        /// does not need it.
        /// </summary>
        public SupportScreen(string psApplicationName, string psXmlFileName, int piId, string psPDFSetting, int? parentResourceMenu)
            : base(psApplicationName, parentResourceMenu, Resource.Layout.supportscreen, Resource.Id.SupportList, Resource.Menu.main_menu_support, Resource.Id.menurefreshsupportdata)
        {
            msXmlFileName = psXmlFileName;
            msPDFSetting = psPDFSetting;
        }

        protected override void ListenForUpdate(EventHandler pobjHandler, bool pbListen)
        {
            if (pbListen) { SupportManager.UpdateFinished += pobjHandler; } else { SupportManager.UpdateFinished -= pobjHandler; }
        }

        protected override void RunUpdate()
        {
            SupportManager.Update(msXmlFileName);
        }

        protected override IListAdapter GetSavedData()
        {
            mySupports = SupportManager.GetSupports(msXmlFileName, string.Empty);
            return new SupportListAdapter(Activity, mySupports.Supports);
        }

        protected override void OpenRow(int piPosition)
        {
            Support mySupport = mySupports.Supports[piPosition];
            if (!string.IsNullOrEmpty(mySupport.Url))
            {
                OpenInBrowser(mySupport.Url, mySupport.Name, msPDFSetting);
            }
        }
    }
}
