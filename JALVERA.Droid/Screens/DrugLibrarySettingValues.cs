/*
 * String values stored for the drug-library preference; DrugLibrarySettings reads, writes and
 * compares against them.
 */
namespace JALVERA.Droid.Screens
{
    public static class DrugLibrarySettingValues
    {
        public const string Default = "Default";
        public const string Sytezo = "Sytezo";
    }
}
