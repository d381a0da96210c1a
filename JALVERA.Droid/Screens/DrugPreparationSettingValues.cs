/*
 * Values for the drug-preparation setting; Default aliases FixedVolume, so both are the same
 * string.
 */
namespace JALVERA.Droid.Screens
{
    public static class DrugPreparationSettingValues
    {
        public const string Default = FixedVolume;
        public const string FixedVolume = "FixedVolume";
        public const string FixedConcentration = "FixedConcentration";
    }
}
