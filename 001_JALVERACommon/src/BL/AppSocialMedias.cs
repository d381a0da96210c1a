using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Root of the social media XML; the list starts empty.
    /// </summary>
    public class AppSocialMedias
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AppSocialMedias()
        {
            this.SocialMedias = new List<SocialMedia>();
        }

        public List<SocialMedia> SocialMedias { get; set; }
    }
}
