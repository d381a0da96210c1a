using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	public class XMLUtility
	{
		public XMLUtility ()
		{

		}

		/// <summary>
		/// The caller must cast the result to the requested type. strXML must be a complete
		/// document of that type.
		/// </summary>
		public static object Deserialise(string strXML, Type type)
		{
			XmlSerializer xs = new XmlSerializer(type);
			return xs.Deserialize(new StringReader(strXML));
		}


		public static string SerialiseToXML(object myObject)
		{
			StringBuilder sb = new StringBuilder();
			MemoryStream memoryStream = new MemoryStream();
			XmlSerializer xs = null;
			// myObject must not be null, because its runtime type picks the serializer.
			xs = new XmlSerializer(myObject.GetType());
			xs.Serialize(memoryStream, myObject);
			// Rewinds after writing; otherwise the reader would start at the end and return
			// nothing.
			memoryStream.Position = 0;
			sb.Append(new StreamReader(memoryStream).ReadToEnd());
			memoryStream.Close();
			return sb.ToString();
		}
	}



}
