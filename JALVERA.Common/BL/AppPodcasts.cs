/*
 * Holds a list of podcasts behind a read-write property.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class AppPodcasts
    {
        #region Properties

        private List<Podcast> oPodcast;
        public List<Podcast> Podcasts
        {
            get { return oPodcast; }
            set { oPodcast = value; }
        }

        #endregion Properties

        public AppPodcasts ()
        {
            // Starts the list empty; the setter may later replace it with any list, null included.
            Podcasts = new List<Podcast>();
        }
    }
}
