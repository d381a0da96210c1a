using System.IO;

namespace JALVERA.Droid.AL
{
    /// <summary>
    /// Where the app keeps what the Common managers download.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// The managers save each image of a list under its ImageUrl in the personal folder, so
        /// "podcast.png" gives "file:///data/.../files/podcast.png".
        /// </summary>
        public static string GetImageDefaultApplicationLocation(string psImageUrl)
        {
            string lsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            return new System.Uri(Path.Combine(lsFolder, psImageUrl)).AbsoluteUri;
        }
    }
}
