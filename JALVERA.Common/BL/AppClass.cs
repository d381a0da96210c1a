/*
 * Wraps a single Class object; the constructor creates it, so Class is non-null unless a caller
 * sets it to null.
 */
namespace JALVERA.Common.BL
{
    public class AppClass
    {
        #region fields
        Class oClass;
		#endregion fields

        public AppClass()
        {
            this.Class = new Class();
        }

		#region properties
		public Class Class {
			get {
				return oClass;
			}
			set {
				oClass = value;
			}
		}
		#endregion properties


    }
}
