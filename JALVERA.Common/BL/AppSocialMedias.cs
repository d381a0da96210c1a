/*
 * Wraps a list of SocialMedia entries, created empty in the constructor so adding works at once;
 * the setter can swap in another list.
 */
namespace JALVERA.Common.BL
{
    public class AppSocialMedias
    {
        private System.Collections.Generic.List<SocialMedia> m_SocialMedias;

        public AppSocialMedias()
        {
            SocialMedias = new System.Collections.Generic.List<SocialMedia>();
        }

        public System.Collections.Generic.List<SocialMedia> SocialMedias { get => m_SocialMedias; set => m_SocialMedias = value; }
    }
}
