namespace JALVERA.Common.BL
{
    public class AppClass
    {
        #region fields
        Class class1;
		#endregion fields

        public AppClass()
        {
            // Class is never null after construction unless it is set to null.
            this.Class = new Class();
        }

		#region properties
		public Class Class {
			get {
				return class1;
			}
			set {
				class1 = value;
			}
		}
		#endregion properties


    }
}
