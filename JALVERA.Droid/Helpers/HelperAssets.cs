using System;
using System.IO;

using Android.Content;

namespace JALVERA.Droid.Helpers
{
    /// <summary>
    /// Reads files bundled in the app's assets.
    /// </summary>
    public static class HelperAssets
    {
        /// <summary>
        /// The asset copied into memory, positioned at its start, or null when the app holds no
        /// such asset.
        /// </summary>
        public static MemoryStream GetAssetsStream(Context pobjContext, string psFileName)
        {
            try
            {
                using (Stream myAsset = pobjContext.Assets.Open(psFileName))
                {
                    MemoryStream myStream = new MemoryStream();
                    myAsset.CopyTo(myStream);
                    myStream.Position = 0;
                    return myStream;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Asset {0} not read : {1}", psFileName, e.Message);
                return null;
            }
        }

        public static string StreamToString(Stream pobjStream)
        {
            using (StreamReader myReader = new StreamReader(pobjStream))
            {
                return myReader.ReadToEnd();
            }
        }
    }
}
