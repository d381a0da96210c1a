/*
 * Wraps a list of Setting objects, which the constructor creates empty so callers can add to it
 * without a null check.
 */
namespace JALVERA.Common.BL
{
    public class AppSettings
    {
        private System.Collections.Generic.List<Setting> m_Settings;

        public AppSettings()
        {
            Settings = new System.Collections.Generic.List<Setting>();
        }

        public System.Collections.Generic.List<Setting> Settings { get => m_Settings; set => m_Settings = value; }
    }
}
