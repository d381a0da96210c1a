using System;
using System.IO;
using System.Xml.Serialization;

using JALVERA.Common.SAL;
using JALVERA.Common.BL;

namespace JALVERA.Common.DAL
{
    public static partial class DataManagerClassSetting
    {
        public static AppClassSettings GetClassSettings(string psDirectoryPrefix)
        {
            AppClassSettings oAppClassSettings = new AppClassSettings();
            string sFileName = string.Format("{0}{1}", psDirectoryPrefix, "classsettings.xml");

            try
            {
                using (TextReader reader = new StreamReader(sFileName))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(AppClassSettings));
                    oAppClassSettings = (AppClassSettings)deserializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                oAppClassSettings.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }

            return oAppClassSettings;
        }


        
        public static ClassSetting GetClassSetting(string psDirectoryPrefix, int piID)
        {
            ClassSetting oClassSetting = new ClassSetting();
            AppClassSettings oAppClassSettings = GetClassSettings(psDirectoryPrefix);

            oClassSetting.ErrorMessage = oAppClassSettings.ErrorMessage;

            foreach (ClassSetting oItem in oAppClassSettings.ClassSettings)
            {
                if (oItem.Id == piID)
                {
                    oItem.ErrorMessage = "ClassSetting found";
                    return oItem;
                }
            }

            oClassSetting.InfoMessage = "ClassSetting not found";
            return oClassSetting;

        }

        public static DialogSize GetDialogSize(string psDirectoryPrefix)
        {
            DialogSize oDialogSize = new DialogSize();
            string sFileName = string.Format("{0}{1}", psDirectoryPrefix, "dialogsize.xml");

            try
            {
                using (TextReader reader = new StreamReader(sFileName))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(DialogSize));
                    oDialogSize = (DialogSize)deserializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                oDialogSize.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }

            return oDialogSize;
        }
        
    }
}
