/*
 * Describes one weight range and its BSA value as strings, which XmlSerializer writes as XML
 * attributes.
 */
namespace JALVERA.Common.BL
{
	public class BSARange
    {
		#region fields
		string msWeightRangeMin;
		string msWeightRangeMax;
		string msBSA;
		#endregion fields

		// Empty constructor required for serialisation
		public BSARange()
		{
		}

		public BSARange(string psWeightRangeMin, string psWeightRangeMax, string psBSA)
		{
			this.WeightRangeMin = psWeightRangeMin;
			this.WeightRangeMax = psWeightRangeMax;
			this.BSA = psBSA;
		}

		#region properties

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string WeightRangeMin {
			get {
				return msWeightRangeMin;
			}
			set {
				msWeightRangeMin = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string WeightRangeMax {
			get {
				return msWeightRangeMax;
			}
			set {
				msWeightRangeMax = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string BSA {
			get {
				return msBSA;
			}
			set {
				msBSA = value;
			}
		}
		#endregion properties
	}
}
