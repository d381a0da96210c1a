/*
 * Produces an AppPDFLinks object from one of three sources: DataManagerClassSetting by directory
 * prefix, an XML stream, or XML text already held in a string. Both parsing overloads catch any
 * exception, print its message to the console and return null.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
    public class PDFLinkManager
    {

        public static AppPDFLinks GetAppPDFLinks(string psDirectoryPrefix)
        {
            return DataManagerClassSetting.GetAppPDFLinks(psDirectoryPrefix);
        }

        public static AppPDFLinks PopulateAppPDFLinks(Stream psFileStreamContents)
        {
            try
            {
                // Parsing starts at the beginning no matter where the caller left the stream.
                psFileStreamContents.Position = 0;
                XmlSerializer oXmlSerializer = new XmlSerializer(typeof(AppPDFLinks));
                return (AppPDFLinks)oXmlSerializer.Deserialize(psFileStreamContents);
           }
            catch (Exception e)
            {
                Console.WriteLine("Error : {0}", e.Message);
                return null;
            }
        }


        public static AppPDFLinks PopulateAppPDFLinks(string psFileStream)
        {
            try
            {
                // The argument is the XML text itself, not a path to a file.
                using (TextReader lTextReader = new StringReader(psFileStream))
                {
                    XmlSerializer oXmlSerializer = new XmlSerializer(typeof(AppPDFLinks));
                    return (AppPDFLinks)oXmlSerializer.Deserialize(lTextReader);
                }
           }
            catch (Exception e)
            {
                Console.WriteLine("Error : {0}", e.Message);
                return null;
            }
        }
    }
};
