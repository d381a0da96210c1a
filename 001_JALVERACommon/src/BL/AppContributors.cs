using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Root object for the contributors XML; both lists start empty, so an absent section reads as
    /// no contributors.
    /// </summary>
    public class AppContributors
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AppContributors()
        {
            this.Contributors = new List<Contributor>();
            this.ExtraContributors = new List<ExtraContributor>();
        }

        public List<Contributor> Contributors { get; set; }

        public List<ExtraContributor> ExtraContributors { get; set; }
    }
}
