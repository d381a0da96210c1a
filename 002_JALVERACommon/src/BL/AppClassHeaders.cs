using System.Collections.Generic;
using JALVERA.Common.BL;

namespace JALVERA.Common.BL
{
	public class AppClassHeaders
	{
		#region fields
		List<ClassHeader> classHeaders;
		#endregion fields

		public AppClassHeaders ()
		{
			// Starts empty rather than null, so it can be enumerated straight away.
			ClassHeaders = new List<ClassHeader>();
		}

		#region properties

		public List<ClassHeader> ClassHeaders {
			get {
				return classHeaders;
			}
			set {
				classHeaders = value;
			}
		}
		#endregion properties
	}
}
