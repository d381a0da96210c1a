using System;
using Android.Content;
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
    public class ContributorScreen : DataListScreen
    {
        private string msAppId = string.Empty;
        private AppContributors myData = new AppContributors();

        // Used by the framework to re-create the fragment after the process was killed, with the
        // values HomeActivity gives.
        public ContributorScreen() : this(jalvera.droidapp.local.Constants.Application.Name, "418311948", 1, null)
        {
        }

        /// <summary>
        /// piId is the number HomeActivity gives each drawer page (1); the page does not need it.
        /// </summary>
        public ContributorScreen(string psApplicationName, string psAppId, int piId, int? parentResourceMenu)
            : base(psApplicationName, parentResourceMenu, Resource.Layout.contributorscreen, Resource.Id.ContributorList, Resource.Menu.main_menu_contributor, Resource.Id.menurefreshcontributordata)
        {
            msAppId = psAppId;
        }

        protected override void ListenForUpdate(EventHandler pobjHandler, bool pbListen)
        {
            if (pbListen) { ContributorManager.UpdateFinished += pobjHandler; } else { ContributorManager.UpdateFinished -= pobjHandler; }
        }

        protected override void RunUpdate()
        {
            ContributorManager.Update();
        }

        protected override IListAdapter GetSavedData()
        {
            myData = ContributorManager.GetContributors(msAppId);
            return new ContributorListAdapter(Activity, myData.Contributors);
        }

        protected override void OpenRow(int piPosition)
        {
            Contributor myItem = myData.Contributors[piPosition];
            if (!string.IsNullOrEmpty(myItem.Url))
            {
                OpenInBrowser(myItem.Url, myItem.Name, null);
            }
        }
    }
}
