using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Utility to serialise/deserialise objects from/to XML
/// </summary>
namespace JALVERA.Common.BL
{
    /// <summary>
    /// Static helpers converting model objects to and from XML strings with XmlSerializer.
    /// </summary>
    public class XMLUtility
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public XMLUtility()
        {
        }
        #endregion


        #region Read XML files and translates into Objects
        /// <summary>
        /// Read and De-Serialise XML file and translates into objects
        /// </summary>
        /// <param name="strXML">XML string to convert</param>
        /// <param name="type">Object type to convert data to</param>
        public static object Deserialise(string strXML, System.Type type)
        {
            // A serializer built for the given type; the root element of strXML must match that
            // type's name.
            XmlSerializer serializer = new XmlSerializer(type);
            StringReader stringReader = new StringReader(strXML);
            // DTDs are skipped and no resolver is given, so external entities and DTD references
            // in the input are not fetched.
            XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            // Returns the root object as object; the caller casts it to the type passed in.
            // Malformed XML throws InvalidOperationException.
            return serializer.Deserialize(XmlReader.Create(stringReader, readerSettings));
        }
        #endregion

        #region Write XML files
        /// <summary>
        /// Serialise Object to XML
        /// </summary>
        /// <param name="myObject">Object to serialise</param>
        public static string SerialiseToXML(object myObject)
        {
            // The object's runtime type, not its declared type, picks the serializer, so derived
            // types serialise with their own members.
            StringBuilder stringBuil = new StringBuilder();
            MemoryStream stream = new MemoryStream();
            XmlSerializer serial = new XmlSerializer(myObject.GetType());
            serial.Serialize(stream, myObject);

            // Rewind after writing so the reader starts from the first byte; without this
            // ReadToEnd returns an empty string.
            stream.Position = 0;
            // StreamReader detects the encoding the serializer wrote, giving back the XML text
            // including its declaration.
            stringBuil.Append(new StreamReader(stream).ReadToEnd());

            stream.Close();

            return stringBuil.ToString();
        }


        #endregion

    }
}
