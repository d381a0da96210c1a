/*
 * Wraps a list of AdditionalCriteria so the whole set can be written out as XML text in one call.
 * The constructor creates the list, so callers can add to it at once.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class AppAdditionalCriterias
    {
        private List<AdditionalCriteria> _AdditionalCriterias;

        public AppAdditionalCriterias()
        {
            this.AdditionalCriterias = new List<AdditionalCriteria>();
        }

        public System.Collections.Generic.List<AdditionalCriteria> AdditionalCriterias
        {
            get { return this._AdditionalCriterias; }
            set { this._AdditionalCriterias = value; }
        }

        /// <summary>
        /// Passes this whole object to XMLUtility.SerialiseToXML and returns the string it
        /// produces.
        /// </summary>
        public string Serialise()
        {
            return XMLUtility.SerialiseToXML(this);
        }

    }
}
