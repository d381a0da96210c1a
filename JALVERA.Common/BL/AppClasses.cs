/*
 * Holds a list of Class objects; the constructor starts it empty, so Classes is non-null unless a
 * setter assigns null.
 */
using System.Collections.Generic;
using JALVERA.Common.BL;

namespace JALVERA.Common.BL
{
	public class AppClasses
	{

		#region fields
		List<Class> classes;
		#endregion fields

		public AppClasses ()
		{
			Classes = new List<Class>();
		}

		#region properties

		public List<Class> Classes {
			get {
				return classes;
			}
			set {
				classes = value;
			}
		}
		#endregion properties

	}
}
