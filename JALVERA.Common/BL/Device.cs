/*
 * Describes a named device that owns a list of perspectives, with Name serialized as an XML
 * attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	public class Device
	{
		private string name;

		[XmlAttribute]
		public string Name {
			get { return name; }
			set { name = value; }
		}
		List<Perspective> perspectives;

		/// <summary>
		/// Defaults avoid nulls: an empty name and an empty list.
		/// </summary>
		public Device()
		{
			Name = string.Empty;
			Perspectives = new List<Perspective>();
		}

		public List<Perspective> Perspectives
		{
			get { return perspectives; }
			set { perspectives = value; }
		}
	}
}
