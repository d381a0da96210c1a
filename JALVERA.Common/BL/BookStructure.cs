/*
 * Describes a book by name and image with a list of chapters, each a TopicSection that can nest
 * further sections.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class BookStructure
    {
        public BookStructure()
        {
            // Initialise
            Chapters = new List<TopicSection>();
        }

        public string Name { get; set; }
        public string Image { get; set; }

        public List<TopicSection> Chapters { get; set; }
    }

}
