using System.Collections.Generic;
using System.Xml.Serialization;


namespace JALVERA.Common.BL
{
    public class AppClass
    {
        public AppClass()
        {
			this.Class = new Class();
        }

        public Class Class { get; set; }

    }

	public class AppClasses
	{
		public AppClasses()
		{
			Classes = new List<Class>();
		}

		public List<Class> Classes { get; set; }
	}
}
