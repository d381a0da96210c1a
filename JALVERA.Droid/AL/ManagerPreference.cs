using Android.App;
using Android.Content;

namespace JALVERA.Droid.AL
{
    /// <summary>
    /// Keeps the app's settings (bilirubin units, PDF and drug library choices, prompt counters) as
    /// string preferences, one preference file per application name, so two apps built on this
    /// library never share their values.
    /// </summary>
    public static class ManagerPreference
    {
        public static string GetString(Context pobjContext, string psKey, string psDefaultValue, string psApplicationName)
        {
            ISharedPreferences myPreferences = pobjContext.GetSharedPreferences(psApplicationName, FileCreationMode.Private);
            return myPreferences.GetString(psKey, psDefaultValue);
        }

        public static void SetString(Context pobjContext, string psKey, string psValue, string psApplicationName)
        {
            ISharedPreferencesEditor myEditor = pobjContext.GetSharedPreferences(psApplicationName, FileCreationMode.Private).Edit();
            myEditor.PutString(psKey, psValue);
            myEditor.Commit();
        }
    }
}
