using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Root of the podcasts XML; the list starts empty.
    /// </summary>
    public class AppPodcasts
    {
        public AppPodcasts()
        {
            this.Podcasts = new List<Podcast>();
        }

        public List<Podcast> Podcasts { get; set; }
    }
}
