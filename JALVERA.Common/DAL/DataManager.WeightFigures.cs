/*
 * Builds two fixed tables of figures in memory, and reads application data from XML files found
 * under a directory prefix the caller supplies. The two table builders fill a local list row by
 * row. They return it inside a wrapper that also carries an error message, so a failure reaches
 * the caller as text instead of an exception. Each XML reader deserializes one file with
 * XmlSerializer and falls back to a fresh default object when the read fails. GetUIPerspective
 * sits on top of GetUIControls and GetSetting sits on top of GetSettings; each searches the loaded
 * result, and GetUIPerspective rereads uicontrols.xml on every call.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using JALVERA.Common.BL;
namespace JALVERA.Common.DAL
{
	public static partial class DataManager
	{
		/// <summary>
		/// Returns a wrapper whose WeightRanges holds the rows below in the order they are added.
		/// Rows are grouped by the first string, from "23" to "42", and within each group by the
		/// second string, from "0" to "6". Group "42" is the exception and has only row "0".
		/// Anything that reads this list by position depends on that order.
		/// </summary>
		public static WeightFigures GetWeightFigures()
		{
			// Created before the try, so a failure while building the list still returns an
			// object, with ErrorMessage set and WeightRanges left as the constructor made it.
			WeightFigures oWeightFigures = new WeightFigures();
			try {
				List<WeightRange> oWeightRanges = new List<WeightRange>();
				// All five values are passed as strings, so any numeric use depends on the
				// WeightRange constructor or its callers parsing them. In these rows the fifth
				// value is the midpoint of the third and fourth: (0.61 + 0.56) / 2 = 0.585.
				// Changing the third or fourth value of a row means recomputing its fifth to keep
				// that relation.
				oWeightRanges.Add (new WeightRange("23","0","0.61","0.56","0.585"));
				oWeightRanges.Add (new WeightRange("23","1","0.62","0.57","0.595"));
				oWeightRanges.Add (new WeightRange("23","2","0.64","0.58","0.61"));
				oWeightRanges.Add (new WeightRange("23","3","0.65","0.6","0.625"));
				oWeightRanges.Add (new WeightRange("23","4","0.67","0.61","0.64"));
				oWeightRanges.Add (new WeightRange("23","5","0.68","0.62","0.65"));
				oWeightRanges.Add (new WeightRange("23","6","0.7","0.63","0.665"));
				
				oWeightRanges.Add (new WeightRange("24","0","0.71","0.65","0.68"));
				oWeightRanges.Add (new WeightRange("24","1","0.72","0.67","0.695"));
				oWeightRanges.Add (new WeightRange("24","2","0.74","0.68","0.71"));
				oWeightRanges.Add (new WeightRange("24","3","0.76","0.7","0.73"));
				oWeightRanges.Add (new WeightRange("24","4","0.77","0.71","0.74"));
				oWeightRanges.Add (new WeightRange("24","5","0.79","0.73","0.76"));
				oWeightRanges.Add (new WeightRange("24","6","0.8","0.74","0.77"));
				
				oWeightRanges.Add (new WeightRange("25","0","0.81","0.76","0.785"));
				oWeightRanges.Add (new WeightRange("25","1","0.82","0.78","0.8"));
				oWeightRanges.Add (new WeightRange("25","2","0.84","0.79","0.815"));
				oWeightRanges.Add (new WeightRange("25","3","0.86","0.8","0.83"));
				oWeightRanges.Add (new WeightRange("25","4","0.87","0.82","0.845"));
				oWeightRanges.Add (new WeightRange("25","5","0.89","0.83","0.86"));
				oWeightRanges.Add (new WeightRange("25","6","0.9","0.85","0.875"));
				
				oWeightRanges.Add (new WeightRange("26","0","0.92","0.86","0.89"));
				oWeightRanges.Add (new WeightRange("26","1","0.93","0.88","0.905"));
				oWeightRanges.Add (new WeightRange("26","2","0.95","0.9","0.925"));
				oWeightRanges.Add (new WeightRange("26","3","0.97","0.91","0.94"));
				oWeightRanges.Add (new WeightRange("26","4","0.99","0.93","0.96"));
				oWeightRanges.Add (new WeightRange("26","5","1","0.94","0.97"));
				oWeightRanges.Add (new WeightRange("26","6","1.01","0.96","0.985"));
				
				oWeightRanges.Add (new WeightRange("27","0","1.03","0.98","1.005"));
				oWeightRanges.Add (new WeightRange("27","1","1.05","0.99","1.02"));
				oWeightRanges.Add (new WeightRange("27","2","1.07","1","1.035"));
				oWeightRanges.Add (new WeightRange("27","3","1.08","1.02","1.05"));
				oWeightRanges.Add (new WeightRange("27","4","1.1","1.04","1.07"));
				oWeightRanges.Add (new WeightRange("27","5","1.12","1.06","1.09"));
				oWeightRanges.Add (new WeightRange("27","6","1.13","1.07","1.1"));
				
				oWeightRanges.Add (new WeightRange("28","0","1.16","1.09","1.125"));
				oWeightRanges.Add (new WeightRange("28","1","1.18","1.1","1.14"));
				oWeightRanges.Add (new WeightRange("28","2","1.19","1.12","1.155"));
				oWeightRanges.Add (new WeightRange("28","3","1.21","1.14","1.175"));
				oWeightRanges.Add (new WeightRange("28","4","1.23","1.16","1.195"));
				oWeightRanges.Add (new WeightRange("28","5","1.25","1.18","1.215"));
				oWeightRanges.Add (new WeightRange("28","6","1.27","1.19","1.23"));
				
				oWeightRanges.Add (new WeightRange("29","0","1.28","1.21","1.245"));
				oWeightRanges.Add (new WeightRange("29","1","1.3","1.23","1.265"));
				oWeightRanges.Add (new WeightRange("29","2","1.32","1.25","1.285"));
				oWeightRanges.Add (new WeightRange("29","3","1.35","1.27","1.31"));
				oWeightRanges.Add (new WeightRange("29","4","1.37","1.29","1.33"));
				oWeightRanges.Add (new WeightRange("29","5","1.39","1.31","1.35"));
				oWeightRanges.Add (new WeightRange("29","6","1.41","1.33","1.37"));
				
				oWeightRanges.Add (new WeightRange("30","0","1.42","1.36","1.39"));
				oWeightRanges.Add (new WeightRange("30","1","1.45","1.38","1.415"));
				oWeightRanges.Add (new WeightRange("30","2","1.48","1.4","1.44"));
				oWeightRanges.Add (new WeightRange("30","3","1.5","1.42","1.46"));
				oWeightRanges.Add (new WeightRange("30","4","1.52","1.44","1.48"));
				oWeightRanges.Add (new WeightRange("30","5","1.55","1.47","1.51"));
				oWeightRanges.Add (new WeightRange("30","6","1.58","1.49","1.535"));
				
				
				oWeightRanges.Add (new WeightRange("31","0","1.6","1.51","1.555"));
				oWeightRanges.Add (new WeightRange("31","1","1.62","1.54","1.58"));
				oWeightRanges.Add (new WeightRange("31","2","1.65","1.57","1.61"));
				oWeightRanges.Add (new WeightRange("31","3","1.68","1.59","1.635"));
				oWeightRanges.Add (new WeightRange("31","4","1.71","1.62","1.665"));
				oWeightRanges.Add (new WeightRange("31","5","1.74","1.65","1.695"));
				oWeightRanges.Add (new WeightRange("31","6","1.77","1.68","1.725"));
				
				
				oWeightRanges.Add (new WeightRange("32","0","1.79","1.7","1.745"));
				oWeightRanges.Add (new WeightRange("32","1","1.82","1.73","1.775"));
				oWeightRanges.Add (new WeightRange("32","2","1.85","1.77","1.81"));
				oWeightRanges.Add (new WeightRange("32","3","1.88","1.79","1.835"));
				oWeightRanges.Add (new WeightRange("32","4","1.91","1.82","1.865"));
				oWeightRanges.Add (new WeightRange("32","5","1.95","1.84","1.895"));
				oWeightRanges.Add (new WeightRange("32","6","1.98","1.87","1.925"));
				
				
				oWeightRanges.Add (new WeightRange("33","0","2","1.9","1.95"));
				oWeightRanges.Add (new WeightRange("33","1","2.03","1.93","1.98"));
				oWeightRanges.Add (new WeightRange("33","2","2.08","1.97","2.025"));
				oWeightRanges.Add (new WeightRange("33","3","2.1","2","2.05"));
				oWeightRanges.Add (new WeightRange("33","4","2.14","2.03","2.085"));
				oWeightRanges.Add (new WeightRange("33","5","2.18","2.07","2.125"));
				oWeightRanges.Add (new WeightRange("33","6","2.2","2.09","2.145"));
				
				oWeightRanges.Add (new WeightRange("34","0","2.24","2.12","2.18"));
				oWeightRanges.Add (new WeightRange("34","1","2.28","2.16","2.22"));
				oWeightRanges.Add (new WeightRange("34","2","2.3","2.19","2.245"));
				oWeightRanges.Add (new WeightRange("34","3","2.34","2.21","2.275"));
				oWeightRanges.Add (new WeightRange("34","4","2.38","2.26","2.32"));
				oWeightRanges.Add (new WeightRange("34","5","2.41","2.29","2.35"));
				oWeightRanges.Add (new WeightRange("34","6","2.44","2.32","2.38"));
				
				oWeightRanges.Add (new WeightRange("35","0","2.48","2.35","2.415"));
				oWeightRanges.Add (new WeightRange("35","1","2.51","2.39","2.45"));
				oWeightRanges.Add (new WeightRange("35","2","2.55","2.42","2.485"));
				oWeightRanges.Add (new WeightRange("35","3","2.58","2.44","2.51"));
				oWeightRanges.Add (new WeightRange("35","4","2.61","2.48","2.545"));
				oWeightRanges.Add (new WeightRange("35","5","2.65","2.52","2.585"));
				oWeightRanges.Add (new WeightRange("35","6","2.68","2.55","2.615"));
				
				oWeightRanges.Add (new WeightRange("36","0","2.71","2.58","2.645"));
				oWeightRanges.Add (new WeightRange("36","1","2.75","2.61","2.68"));
				oWeightRanges.Add (new WeightRange("36","2","2.79","2.64","2.715"));
				oWeightRanges.Add (new WeightRange("36","3","2.82","2.68","2.75"));
				oWeightRanges.Add (new WeightRange("36","4","2.85","2.71","2.78"));
				oWeightRanges.Add (new WeightRange("36","5","2.88","2.74","2.81"));
				oWeightRanges.Add (new WeightRange("36","6","2.92","2.78","2.85"));
				
				oWeightRanges.Add (new WeightRange("37","0","2.95","2.81","2.88"));
				oWeightRanges.Add (new WeightRange("37","1","2.98","2.84","2.91"));
				oWeightRanges.Add (new WeightRange("37","2","3.01","2.87","2.94"));
				oWeightRanges.Add (new WeightRange("37","3","3.04","2.9","2.97"));
				oWeightRanges.Add (new WeightRange("37","4","3.08","2.93","3.005"));
				oWeightRanges.Add (new WeightRange("37","5","3.1","2.97","3.035"));
				oWeightRanges.Add (new WeightRange("37","6","3.14","3","3.07"));
				
				oWeightRanges.Add (new WeightRange("38","0","3.17","3.02","3.095"));
				oWeightRanges.Add (new WeightRange("38","1","3.2","3.05","3.125"));
				oWeightRanges.Add (new WeightRange("38","2","3.22","3.08","3.15"));
				oWeightRanges.Add (new WeightRange("38","3","3.26","3.1","3.18"));
				oWeightRanges.Add (new WeightRange("38","4","3.28","3.14","3.21"));
				oWeightRanges.Add (new WeightRange("38","5","3.31","3.17","3.24"));
				oWeightRanges.Add (new WeightRange("38","6","3.34","3.2","3.27"));
				
				oWeightRanges.Add (new WeightRange("39","0","3.37","3.22","3.295"));
				oWeightRanges.Add (new WeightRange("39","1","3.4","3.25","3.325"));
				oWeightRanges.Add (new WeightRange("39","2","3.42","3.28","3.35"));
				oWeightRanges.Add (new WeightRange("39","3","3.45","3.3","3.375"));
				oWeightRanges.Add (new WeightRange("39","4","3.47","3.32","3.395"));
				oWeightRanges.Add (new WeightRange("39","5","3.5","3.36","3.43"));
				oWeightRanges.Add (new WeightRange("39","6","3.52","3.39","3.455"));
				
				oWeightRanges.Add (new WeightRange("40","0","3.55","3.41","3.48"));
				oWeightRanges.Add (new WeightRange("40","1","3.57","3.43","3.5"));
				oWeightRanges.Add (new WeightRange("40","2","3.59","3.45","3.52"));
				oWeightRanges.Add (new WeightRange("40","3","3.61","3.48","3.545"));
				oWeightRanges.Add (new WeightRange("40","4","3.64","3.49","3.565"));
				oWeightRanges.Add (new WeightRange("40","5","3.67","3.51","3.59"));
				oWeightRanges.Add (new WeightRange("40","6","3.69","3.53","3.61"));
				
				oWeightRanges.Add (new WeightRange("41","0","3.71","3.55","3.63"));
				oWeightRanges.Add (new WeightRange("41","1","3.73","3.57","3.65"));
				oWeightRanges.Add (new WeightRange("41","2","3.75","3.59","3.67"));
				oWeightRanges.Add (new WeightRange("41","3","3.78","3.4","3.59"));
				oWeightRanges.Add (new WeightRange("41","4","3.8","3.42","3.61"));
				oWeightRanges.Add (new WeightRange("41","5","3.82","3.43","3.625"));
				oWeightRanges.Add (new WeightRange("41","6","3.84","3.45","3.645"));
				
				
				// Group "42" ends the table with this single row, so a lookup for ("42","1") or
				// any later group finds nothing in this list.
				oWeightRanges.Add (new WeightRange("42","0","3.86","3.47","3.665"));
				
				// Assigned only after every row is added, so callers get either the full table or,
				// if an exception was thrown, no list from this method at all.
				oWeightFigures.WeightRanges = oWeightRanges;
			} catch (Exception ex)  {
				// Nothing is thrown to the caller, so the caller must check ErrorMessage to tell a
				// failed build from a good one.
				oWeightFigures.ErrorMessage =  Helper.GetFullExceptionMessage(ex);
			}
			return oWeightFigures;
		}
		/// <summary>
		/// Returns contiguous numeric ranges, each row giving a lower and upper bound followed by
		/// two values. Each row starts just above the previous upper bound, e.g. 0 to 6.999, then 7
		/// to 13.999. Ranges are 7 wide up to 90.999, then about 30 to 31 wide up to 3654.999, then
		/// about 91.5 wide. Upper ends of .999 or .499 let alternate rows start on a whole or a
		/// half number, e.g. 122.0 to 152.499, then 152.5.
		/// </summary>
		public static WHOWeightFigures WHOGetWeightFigures()
		{
			// As in GetWeightFigures, created outside the try so an exception still yields a
			// wrapper carrying ErrorMessage.
			WHOWeightFigures oWHOWeightFigures = new WHOWeightFigures();
			try {
				List<WHOWeightRange> oWHOWeightRanges = new List<WHOWeightRange>();
				// The (double) cast only makes the first literal a double; the other integer
				// bounds convert implicitly. The order of the last two arguments changes along the
				// table. The third is larger up to the row starting at 3168 and equal from 3198.5
				// through 3259.5. It is smaller from 3289.5 to 5208.5, equal at 5300 and larger
				// again after that. Code using these values should not assume either one bounds
				// the other.
				oWHOWeightRanges.Add (new WHOWeightRange( (double)0, 6.999, 3.3,3.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 7, 13.999, 3.5,3.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 14, 20.999, 3.8,3.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 21, 27.999, 4.1,3.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 28, 34.999, 4.4,4.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 35, 41.999, 4.7,4.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 42, 48.999, 4.9,4.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 49, 55.999, 5.2,4.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 56, 62.999, 5.4,5.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 63, 69.999, 5.6,5.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 70, 76.999, 5.8,5.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 77, 83.999, 6.0,5.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 84, 90.999, 6.2,5.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 91, 121.999, 6.4,5.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 122, 152.499, 7.0,6.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 152.5, 182.999, 7.5,6.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 183, 213.499, 7.9,7.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 213.5, 243.999, 8.3,7.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 244, 274.499, 8.6,7.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 274.5, 304.999, 8.9,8.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 305, 335.499, 9.2,8.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 335.5, 365.499, 9.4,8.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 365.5, 395.999, 9.6,8.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 396, 426.499, 9.9,9.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 426.5, 456.999, 10.1,9.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 457, 487.499, 10.3,9.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 487.5, 517.999, 10.5,9.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 518,548.499, 10.7,10.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 548.5, 578.999, 10.9,10.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 579, 609.499, 11.1,10.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 609.5, 639.999, 11.3,10.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 640, 670.499, 11.5,10.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 670.5, 700.999, 11.8,11.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 701, 730.999, 12.0,11.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 731, 761.499, 12.2,11.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 761.5, 791.999, 12.4,11.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 792, 822.499, 12.5,11.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 822.5, 852.999, 12.7,12.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 853, 883.499, 12.9,12.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 883.5, 913.999, 13.1,12.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 914, 944.499, 13.3,12.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 944.5, 974.999, 13.5,12.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 975, 1005.499, 13.7,13.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 1005.5, 1035.999, 13.8,13.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 1036, 1066.499, 14.0,13.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 1066.5, 1096.499, 14.2,13.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 1096.5, 1126.999, 14.3,13.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 1127, 1157.499, 14.5,14.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 1157.5, 1187.999, 14.7,14.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 1188, 1218.499, 14.8,14.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 1218.5, 1248.999, 15.0,14.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 1249, 1279.499, 15.2,14.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 1279.5, 1309.999, 15.3,15.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 1310, 1340.499, 15.5,15.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 1340.5, 1370.999, 15.7,15.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 1371, 1401.499, 15.8,15.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 1401.5, 1431.999, 16.0,15.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 1432, 1461.999, 16.2,15.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 1462, 1492.499, 16.3,16.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 1492.5, 1522.999, 16.5,16.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 1523, 1553.499, 16.7,16.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 1553.5, 1583.999, 16.8,16.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 1584, 1614.499, 17.0,16.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 1614.5, 1644.999, 17.2,17.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 1645, 1675.499, 17.3,17.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 1675.5, 1705.999, 17.5,17.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 1706, 1736.499, 17.7,17.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 1736.5, 1766.999, 17.8,17.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 1767, 1797.499, 18.0,17.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 1797.5, 1827.499,18.2,18.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 1827.5, 1857.999, 18.3,18.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 1858, 1888.499, 18.5,18.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 1888.5, 1918.999, 18.7,18.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 1919, 1949.499, 18.9,18.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 1949.5, 1979.999, 19.0,18.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 1980, 2010.499, 19.2,19.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 2010.5, 2040.999, 19.4,19.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 2041, 2071.499, 19.6,19.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 2071.5, 2101.999, 19.8,19.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 2102, 2132.499, 19.9,19.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 2132.5, 2162.999, 20.1,19.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 2163, 2192.999, 20.3,20.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 2193, 2223.499, 20.5,20.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 2223.5, 2253.999,20.7,20.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 2254, 2284.499,20.9,20.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 2284.5, 2314.999, 21.1,20.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 2315, 2345.499,21.3,20.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 2345.5, 2375.999,21.5,21.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 2376, 2406.499, 21.7,21.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 2406.5, 2436.999, 21.9,21.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 2437, 2467.499,22.1,21.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 2467.5, 2497.999,22.3,21.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 2498, 2528.499, 22.5,22.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 2528.5, 2558.499,22.7,22.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 2558.5, 2588.999,22.9,22.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 2589, 2619.499,23.1,22.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 2619.5, 2649.999,23.3,22.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 2650, 2680.499,23.5,23.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 2680.5, 2710.999, 23.7,23.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 2711, 2741.499, 23.9,23.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 2741.5, 2771.999,24.1,23.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 2772, 2802.499,24.3,23.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 2802.5, 2832.999,24.6,24.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 2833, 2863.499,24.8,24.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 2863.5, 2893.999,25.0,24.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 2894, 2923.999, 25.2,24.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 2924, 2954.499, 25.4,25.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 2954.5, 2984.999,25.6,25.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 2985, 3015.499,25.9,25.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 3015.5, 3045.999,26.1,25.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 3046, 3076.499, 26.3,26.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 3076.5, 3106.999, 26.5, 26.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 3107, 3137.499, 26.7,26.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 3137.5, 3167.999, 27.0,26.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 3168, 3198.499, 27.2,27.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 3198.5, 3228.999, 27.4,27.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 3229, 3259.499, 27.6,27.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 3259.5, 3289.499,27.9,27.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 3289.5, 3319.999,28.1,28.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 3320, 3350.499, 28.3,28.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 3350.5, 3380.999, 28.6,28.8));
				oWHOWeightRanges.Add (new WHOWeightRange( 3381, 3411.499, 28.8,29.1));
				oWHOWeightRanges.Add (new WHOWeightRange( 3411.5, 3441.999, 29.1,29.4));
				oWHOWeightRanges.Add (new WHOWeightRange( 3442, 3472.499,29.3,29.7));
				oWHOWeightRanges.Add (new WHOWeightRange( 3472.5, 3502.999, 29.6,30.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 3503, 3533.499, 29.8,30.3));
				oWHOWeightRanges.Add (new WHOWeightRange( 3533.5, 3563.999,30.1,30.6));
				oWHOWeightRanges.Add (new WHOWeightRange( 3564, 3594.499, 30.4,30.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 3594.5, 3624.999, 30.6,31.2));
				oWHOWeightRanges.Add (new WHOWeightRange( 3625, 3654.999, 30.9,31.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 3655, 3746.499,31.2,31.9));
				oWHOWeightRanges.Add (new WHOWeightRange( 3746.5, 3837.999, 32.0,33.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 3838, 3929.499, 33.0,34.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 3929.5, 4020.499, 33.5,35.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 4020.5, 4111.999, 34.5,36.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 4112, 4203.499, 35.0,37.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 4203.5, 4294.999, 36.0,38.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 4295, 4385.999, 37.0,39.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 4386, 4477.499, 38.0,40.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 4477.5, 4568.999, 39.0,41.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 4569, 4660.499, 40.0,42.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 4660.5, 4751.499, 41.5,44.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 4751.5, 4842.999, 43.0,45.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 4843, 4934.499, 44.0,46.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 4934.5, 5025.999, 46.0,48.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 5026, 5116.999, 47.0,49.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 5117, 5208.499, 49.0,50.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 5208.5, 5299.999, 50.5,51.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 5300, 5391.499, 52.0,52.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 5391.5, 5482.499, 53.5,52.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 5482.5, 5573.999, 55.0,53.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 5574, 5665.499, 56.5,54.0));
				oWHOWeightRanges.Add (new WHOWeightRange( 5665.5, 5756.999, 58.0,54.5));
				oWHOWeightRanges.Add (new WHOWeightRange( 5757, 5847.999, 59.0,55.0));
				// The last row ends at 5878 instead of a .999 or .499 value, and nothing follows
				// it, so a value above 5878 matches no row.
				oWHOWeightRanges.Add (new WHOWeightRange( 5848, 5878, 60.5,55.5));
				
				// Attached only after the whole list is built, so an exception leaves
				// WHOWeightRanges unset instead of partly filled.
				oWHOWeightFigures.WHOWeightRanges = oWHOWeightRanges;
			} catch (Exception ex)  {
				oWHOWeightFigures.ErrorMessage =  Helper.GetFullExceptionMessage(ex);
			}
			return oWHOWeightFigures;
		}
		/// <summary>
		/// Reads "uicontrols.xml" under the prefix. The prefix is joined by plain string
		/// formatting, not Path.Combine, so it must already end with a separator: "Data/" gives
		/// "Data/uicontrols.xml", while "Data" gives "Datauicontrols.xml".
		/// </summary>
		public static AppUIControls GetUIControls(string psDirectoryPrefix)
		{
			AppUIControls oAppUIControls = new AppUIControls();
			string lsXMLPath =  string.Format("{0}{1}",psDirectoryPrefix,"uicontrols.xml");
			try {
				// The using block closes the reader even when Deserialize throws. A missing file,
				// malformed XML or a root element that does not fit AppUIControls all end in the
				// catch below.
				using (System.IO.TextReader reader = new System.IO.StreamReader(lsXMLPath)) {
					XmlSerializer s = new XmlSerializer(typeof(AppUIControls));
					oAppUIControls = (AppUIControls)s.Deserialize(reader);
				}				
			} catch (Exception ex)  {
				// When the read fails, the assignment above never ran, so the empty AppUIControls
				// from the start is returned with only ErrorMessage set; the same text also goes
				// to the console.
				oAppUIControls.ErrorMessage =  Helper.GetFullExceptionMessage(ex);
				System.Console.WriteLine("GetUIControls Error : {0}",oAppUIControls.ErrorMessage);
			}
			return oAppUIControls;
		}
		/// <summary>
		/// Finds one perspective by device name, page name and orientation, rereading
		/// uicontrols.xml through GetUIControls on each call. Names are compared with ==, so
		/// matching is exact and case-sensitive.
		/// </summary>
		public static UIPerspective GetUIPerspective(string psDirectoryPrefix,string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
		{
			// Fallback returned when nothing matches.
			UIPerspective oUIPerspective = new UIPerspective();
			AppUIControls oAppUIControls = GetUIControls(psDirectoryPrefix);
			// The load error is copied onto the fallback, so a caller can see whether a not-found
			// result came from a failed read. A perspective that is found is returned as stored
			// and does not carry this message.
			oUIPerspective.ErrorMessage = oAppUIControls.ErrorMessage;
			// There is no break after a name match, so every device and page with the requested
			// names is searched in file order. The first matching perspective across all of them
			// is returned, and later duplicates are never reached.
			foreach (UIDevice oUIDevice in oAppUIControls.UIDevices) {
				if (oUIDevice.Name == psUIDeviceName) {
					foreach (UIPage oUIPage in oUIDevice.UIPages) {
						if (oUIPage.Name == psUIPageName) {
							foreach (UIPerspective oUIPerspectiveCheck in oUIPage.UIPerspectives) {
								// An orientation matches exactly, or a stored "Landscape" matches
								// a requested "LandscapeLeft" or "LandscapeRight", or a stored
								// "Portrait" matches "PortraitUpsideDown". Because the first match
								// wins, a "Landscape" entry listed before a "LandscapeLeft" entry
								// is the one returned for a "LandscapeLeft" request.
								if ( (oUIPerspectiveCheck.Orientation == psUIPerspectiveOrientation) ||
								    ((oUIPerspectiveCheck.Orientation == "Landscape") && (psUIPerspectiveOrientation == "LandscapeLeft" || psUIPerspectiveOrientation == "LandscapeRight")) ||
								    ((oUIPerspectiveCheck.Orientation == "Portrait") && (psUIPerspectiveOrientation == "PortraitUpsideDown")) 
								   ) {								{
										System.Console.WriteLine("UIPerspective found");
										// The object returned belongs to the tree just
										// deserialized for this call, so setting InfoMessage on it
										// touches no object held by another caller.
										oUIPerspectiveCheck.InfoMessage = "UIPerspective found";
										return oUIPerspectiveCheck;
									}
								}
							}
						}
					}
				}
			}
			// Reached on a real miss and also after a failed read; in the second case ErrorMessage
			// carries the load error.
			System.Console.WriteLine("UIPerspective not found");
			oUIPerspective.InfoMessage = "UIPerspective not found";
			return oUIPerspective;
		}
		/// <summary>
		/// Returns the first Setting from GetSettings whose ID equals piID, or a new default
		/// Setting when none matches. With duplicate IDs only the first can be reached. The result
		/// itself does not say which case happened, so a caller that needs to know must inspect the
		/// returned fields.
		/// </summary>
		public static Setting GetSetting(string psDirectoryPrefix, int piID)
		{
			Setting oSetting = new Setting();
			AppSettings oAppSettings = GetSettings(psDirectoryPrefix);
			foreach (Setting item in oAppSettings.Settings) {
				if (item.ID == piID) {
					return item;
				}
			}
			return oSetting;
		}
		/// <summary>
		/// Reads "contributors.xml" under the prefix, with the same separator rule as
		/// GetUIControls. When the file also lists extra contributors, those whose AppleID matches
		/// psAppleId are merged in.
		/// </summary>
		public static AppContributors GetContributors(string psDirectoryPrefix, string psAppleId)
		{
			AppContributors oAppContributors = new AppContributors();
			string lsXMLPath =  string.Format("{0}{1}",psDirectoryPrefix,"contributors.xml");
			try {
				using (System.IO.TextReader reader = new System.IO.StreamReader(lsXMLPath)) {
					XmlSerializer s = new XmlSerializer(typeof(AppContributors));
					oAppContributors = (AppContributors)s.Deserialize(reader);
				}				
				// The merge runs only when ExtraContributors has at least one entry; otherwise
				// Contributors is returned in file order, unsorted.
				if ( oAppContributors != null) { 
					if ( oAppContributors.ExtraContributors != null) { 
						if (oAppContributors.ExtraContributors.Count > 0) { 
							System.Console.WriteLine("GetContributors  ... 0");
							// The merged list is built apart from the loaded one and assigned only
							// after both loops finish. An exception inside the inner try therefore
							// leaves Contributors exactly as read from the file.
							List<Contributor> oContributorsTemp = new List<Contributor>();
							System.Console.WriteLine("GetContributors  ... 1");
							try {
							
								// Base contributors go in first, followed by matching extras, each
								// in file order.
								foreach (Contributor item in oAppContributors.Contributors) {
									oContributorsTemp.Add(item);
								}								
								foreach (ExtraContributor oExtraContr in oAppContributors.ExtraContributors) {
									System.Console.WriteLine(string.Format("GetContributors  ... ImageUrl [{0} :- {1}] ",oExtraContr.AppleID,psAppleId));
									// AppleID is turned into text and compared with == to
									// psAppleId, so the match is exact and case-sensitive. A null
									// AppleID throws here and sends control to the inner catch,
									// which stops the merge.
									if (oExtraContr.AppleID.ToString() == psAppleId) { 
										// override appleID literal valuue in ExtraContributors object not required in Contributors
										var oContributor = new Contributor();
										oContributor.ID = oExtraContr.ID;
										oContributor.Description = oExtraContr.Description;
										oContributor.Name = oExtraContr.Name;
										oContributor.Title = oExtraContr.Title;
										oContributor.ImageUrl = oExtraContr.ImageUrl;
										oContributor.Url = oExtraContr.Url;
										
										// Each matching extra adds its own entry, so several
										// extras with the same AppleID all appear in the result.
										oContributorsTemp.Add(oContributor); 
									}
								}
								oAppContributors.Contributors = oContributorsTemp;
								// OrderBy is a stable sort, so entries with equal IDs keep their
								// insertion order, base contributors before extras. For base IDs 3
								// and 1 and a matching extra with ID 2, the result is 1, 2, 3.
								oAppContributors.Contributors = oAppContributors.Contributors.OrderBy(f => f.ID).ToList();
							} catch (Exception ex) { 
								// The error is only written to the console; the method still
								// returns the loaded contributors, without the extras.
								System.Console.WriteLine(string.Format("GetContributors  Error: [{0}] [{1}]",ex.Message, ex.InnerException != null ? ex.InnerException.Message : string.Empty)); 
							}
						}
					}
				}
			} catch  {
			}
			// If reading or deserializing failed, the empty outer catch means this is the new
			// AppContributors from the start, with no error text set.
			return oAppContributors;
		}
		
		/// <summary>
		/// Reads the XML file named by psXMLFileName under the prefix and drops each support whose
		/// Name equals psExcludeList, ignoring case. The whole psExcludeList string is compared
		/// with each Name and is not split. "Email" removes a support named "email", while
		/// "Email,Phone" removes only a support named exactly that, ignoring case.
		/// </summary>
		public static AppSupports GetSupports(string psDirectoryPrefix, string psXMLFileName, string psExcludeList)
		{
			AppSupports oAppSupports = new AppSupports();
			string lsXMLPath =  string.Format("{0}{1}",psDirectoryPrefix,psXMLFileName);
			try {
				using (System.IO.TextReader reader = new System.IO.StreamReader(lsXMLPath)) {
					XmlSerializer s = new XmlSerializer(typeof(AppSupports));
					oAppSupports = (AppSupports)s.Deserialize(reader);
					// The loop runs backwards so that RemoveAt(i) shifts only items already
					// visited; a forward loop would skip the item that follows each removal.
					for (int i = oAppSupports.Supports.Count - 1; i >= 0; i--) {
						// ToUpper uses the current culture. A null psExcludeList or Name throws
						// here, and the empty catch then returns the object with whatever removals
						// were made before that point.
						if (oAppSupports.Supports[i].Name.ToUpper() == psExcludeList.ToUpper()) {
							oAppSupports.Supports.RemoveAt(i);
						}
					}
				}				
			} catch  {
			}
			// A failed read or deserialize yields the empty AppSupports created at the start, with
			// no error text.
			return oAppSupports;
		}
	}
}
