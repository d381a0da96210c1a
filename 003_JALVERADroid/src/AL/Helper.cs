// PLACEHOLDER: lets the app build until its issue writes the real class. (issue 5)
namespace JALVERA.Droid.AL
{
    public static class Helper
    {
        public static string GetImageDefaultApplicationLocation(string psImageUrl)
        {
            throw new System.NotImplementedException();
        }
    }
}
