/*
 * Groups an app's contributors into two separate lists, Contributors and ExtraContributors, each a
 * read-write property over its own private field.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class AppContributors
    {
        #region Properties

        private List<Contributor> oContributor;
        public List<Contributor> Contributors
        {
            get { return oContributor; }
            set { oContributor = value; }
        }

        private List<ExtraContributor> oExtraContributor;

        public List<ExtraContributor> ExtraContributors
        {
            get { return oExtraContributor; }
            set { oExtraContributor = value; }
        }

        #endregion Properties

        /// <summary>
        /// Starts both lists empty so a new instance can be added to at once; the setters can still
        /// replace either list, even with null.
        /// </summary>
        public AppContributors()
        {
            Contributors = new List<Contributor>();
            ExtraContributors = new List<ExtraContributor>();
        }

    }
}
