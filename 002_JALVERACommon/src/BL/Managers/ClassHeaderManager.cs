namespace JALVERA.Common.BL.Managers
{
    public class ClassHeaderManager
    {
        public static AppClassHeaders GetAppClassHeader(string psDirectoryPrefix)
        {
            return JALVERA.Common.DAL.DataManagerClassSetting.GetAppClassHeader(psDirectoryPrefix);
        }

        public static AppClassHeaders PopulateAppClassHeadersFromStream(System.IO.Stream psFileStreamContents)
        {
            AppClassHeaders loAppClassHeaders;
            try
            {
                // Rewinds in case the stream was already read; this needs a seekable stream.
                psFileStreamContents.Position = 0;
                var loSerializer = new System.Xml.Serialization.XmlSerializer(typeof(AppClassHeaders));
                loAppClassHeaders = (AppClassHeaders)loSerializer.Deserialize(psFileStreamContents);
                return loAppClassHeaders;
            }
            catch (System.Exception ex)
            {
                // Any failure, whether a non-seekable stream or malformed XML, is logged and
                // returns null instead of throwing.
                System.Console.WriteLine("Error : {0}", ex.Message);
                loAppClassHeaders = null;
                return loAppClassHeaders;
            }
        }
    }
}
