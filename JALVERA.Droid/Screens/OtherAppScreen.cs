using System;
using Android.Content;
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
    public class OtherAppScreen : DataListScreen
    {
        private string msAppId = string.Empty;
        private AppOtherApps myData = new AppOtherApps();

        // Used by the framework to re-create the fragment after the process was killed, with the
        // values HomeActivity gives.
        public OtherAppScreen() : this(jalvera.droidapp.local.Constants.Application.Name, "418311948", 1, null)
        {
        }

        /// <summary>
        /// piId is the number HomeActivity gives each drawer page (1); the page does not need it.
        /// </summary>
        public OtherAppScreen(string psApplicationName, string psAppId, int piId, int? parentResourceMenu)
            : base(psApplicationName, parentResourceMenu, Resource.Layout.otherappscreen, Resource.Id.OtherAppList, Resource.Menu.main_menu_otherapps, Resource.Id.menurefreshotherappsdata)
        {
            msAppId = psAppId;
        }

        protected override void ListenForUpdate(EventHandler pobjHandler, bool pbListen)
        {
            if (pbListen) { OtherAppManager.UpdateFinished += pobjHandler; } else { OtherAppManager.UpdateFinished -= pobjHandler; }
        }

        protected override void RunUpdate()
        {
            OtherAppManager.Update();
        }

        protected override IListAdapter GetSavedData()
        {
            myData = OtherAppManager.GetOtherApps(msAppId, true, OtherApp.SortBy.Android);
            return new OtherAppListAdapter(Activity, myData.OtherApps, ApplicationName);
        }

        protected override void OpenRow(int piPosition)
        {
            OtherApp myItem = myData.OtherApps[piPosition];
            if (!string.IsNullOrEmpty(myItem.UrlGoogle))
            {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(myItem.UrlGoogle)));
            }
        }
    }
}
