using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;

namespace JALVERA.Droid.Helpers
{
    /// <summary>
    /// Request codes passed with a permission request.
    /// </summary>
    public enum PermissionRequest
    {
        StorageWrite = 1
    }

    /// <summary>
    /// From Android 6.0 (API 23) the user grants dangerous permissions while the app runs; before
    /// that every permission in the manifest is granted at install.
    /// </summary>
    public class HelperPermissions
    {
        /// <summary>
        /// True when the app may write to the external storage now. Otherwise it asks the user for
        /// WRITE_EXTERNAL_STORAGE and returns false; the answer goes to the activity with
        /// piRequestCode.
        /// </summary>
        public bool RequestExternalStoragePermissionIfNecessary(Activity pobjActivity, int piRequestCode)
        {
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return true;
            }

            if (ContextCompat.CheckSelfPermission(pobjActivity, Manifest.Permission.WriteExternalStorage) == Permission.Granted)
            {
                return true;
            }

            ActivityCompat.RequestPermissions(pobjActivity, new string[] { Manifest.Permission.WriteExternalStorage }, piRequestCode);
            return false;
        }
    }
}
