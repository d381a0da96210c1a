/*
 * Loads a DialogSize tree either through DataManagerClassSetting or by XML-deserializing a stream,
 * then walks it device by device and orientation by orientation to find one named Dialog. Names
 * and orientations are matched with exact, case-sensitive string equality, and both a failed parse
 * and a failed lookup yield null instead of an exception.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
    public static class DialogSizeManager
    {
        public static DialogSize GetDialogSize(string psDirectoryPrefix)
        {
            return DataManagerClassSetting.GetDialogSize(psDirectoryPrefix);
        }

        public static DialogSize PopulateDialogSize(Stream psFileStreamContents)
        {
            try
            {
                // Rewinds so the XML is parsed from its first byte even if the caller already
                // wrote or read the stream; a non-seekable stream throws here and ends up as null
                // below.
                psFileStreamContents.Position = 0;
                XmlSerializer oXmlSerializer = new XmlSerializer(typeof(DialogSize));
                return (DialogSize)oXmlSerializer.Deserialize(psFileStreamContents);
           }
            catch (Exception e)
            {
                // The error only reaches the console, so callers must check the result for null.
                Console.WriteLine("Error : {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// The first match in document order wins.
        /// </summary>
        public static Dialog GetDialog(DialogSize psDialogSize, string psDeviceName, string psOrientation, string psDialogName)
        {
            // A null tree short-circuits to null instead of throwing.
            if (psDialogSize != null)
            {
                foreach (Device oDevice in psDialogSize.Devices)
                {
                    if (oDevice.Name == psDeviceName)
                    {
                        foreach (Perspective oPerspective in oDevice.Perspectives)
                        {
                            if (oPerspective.Orientation == psOrientation)
                            {
                                foreach (Dialog oDialog in oPerspective.Dialogs)
                                {
                                    if (oDialog.Name == psDialogName)
                                    {
                                        // Tags the matched object itself, so the Dialog inside
                                        // psDialogSize is changed, not a copy.
                                        oDialog.ErrorMessage = "Dialog found";
                                        return oDialog;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

    }
};
