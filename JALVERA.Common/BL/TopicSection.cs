/*
 * A named section covering topics from TopicStart to TopicEnd, which may contain nested sections;
 * its child list starts empty.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class TopicSection
    {
        public TopicSection()
        {
            //Initialise
           SectionContent = new List<TopicSection>();
        }

        public string Name { get; set; }
        public string Image { get; set; }
        public string TopicStart { get; set; }
        public string TopicEnd { get; set; }
        public List<TopicSection> SectionContent { get; set; }
    }
}
