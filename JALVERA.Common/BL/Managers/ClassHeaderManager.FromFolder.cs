/*
 * Returns class headers for a directory prefix by passing the prefix unchanged to the data-access
 * layer's DataManagerClassSetting.
 */
namespace JALVERA.Common.BL.Managers
{
    public partial class ClassHeaderManager
    {
        public static AppClassHeaders GetAppClassHeader(string psDirectoryPrefix)
        {
            return JALVERA.Common.DAL.DataManagerClassSetting.GetAppClassHeader(psDirectoryPrefix);
        }
    }
}
