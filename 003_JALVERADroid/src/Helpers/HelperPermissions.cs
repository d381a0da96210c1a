// PLACEHOLDER: lets the app build until its issue writes the real class. (issue 4)
namespace JALVERA.Droid.Helpers
{
    public enum PermissionRequest { StorageWrite = 1 }

    public class HelperPermissions
    {
        public bool RequestExternalStoragePermissionIfNecessary(Android.App.Activity pobjActivity, int piRequestCode)
        {
            throw new System.NotImplementedException();
        }
    }
}
