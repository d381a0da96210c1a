using JALVERA.Common.BL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace JALVERA.Common.DAL
{
    public static class DataManager
    {
        #region baby

        /// <summary>
        /// Builds the gestational-weight table in code on every call. Each row holds the week and
        /// the day (0–6) as strings, so WeightRange has to parse them.
        /// </summary>
        public static WeightFigures GetWeightFigures()
        {
            WeightFigures loWeightFigures = new WeightFigures();
            try
            {
                List<WeightRange> loWeightRanges = new List<WeightRange>();

                // Each average is the midpoint of min and max. For example, (0.57 + 0.62) / 2 =
                // 0.595. Keep this rule when editing any row.
                loWeightRanges.Add(new WeightRange(weeks: "23", days: "1", maxweight: "0.62", minweight: "0.57", average: "0.595"));
                loWeightRanges.Add(new WeightRange(weeks: "23", days: "2", maxweight: "0.64", minweight: "0.58", average: "0.61"));
                loWeightRanges.Add(new WeightRange(weeks: "23", days: "3", maxweight: "0.65", minweight: "0.6", average: "0.625"));
                loWeightRanges.Add(new WeightRange(weeks: "23", days: "4", maxweight: "0.67", minweight: "0.61", average: "0.64"));
                loWeightRanges.Add(new WeightRange(weeks: "23", days: "5", maxweight: "0.68", minweight: "0.62", average: "0.65"));
                loWeightRanges.Add(new WeightRange(weeks: "23", days: "6", maxweight: "0.7", minweight: "0.63", average: "0.665"));
                loWeightRanges.Add(new WeightRange(weeks: "24", days: "0", maxweight: "0.71", minweight: "0.65", average: "0.68"));
                loWeightRanges.Add(new WeightRange(weeks: "24", days: "1", maxweight: "0.72", minweight: "0.67", average: "0.695"));
                loWeightRanges.Add(new WeightRange(weeks: "24", days: "2", maxweight: "0.74", minweight: "0.68", average: "0.71"));
                loWeightRanges.Add(new WeightRange(weeks: "24", days: "3", maxweight: "0.76", minweight: "0.7", average: "0.73"));
                loWeightRanges.Add(new WeightRange(weeks: "24", days: "4", maxweight: "0.77", minweight: "0.71", average: "0.74"));
                loWeightRanges.Add(new WeightRange(weeks: "24", days: "5", maxweight: "0.79", minweight: "0.73", average: "0.76"));
                loWeightRanges.Add(new WeightRange(weeks: "24", days: "6", maxweight: "0.8", minweight: "0.74", average: "0.77"));
                loWeightRanges.Add(new WeightRange(weeks: "25", days: "0", maxweight: "0.81", minweight: "0.76", average: "0.785"));
                loWeightRanges.Add(new WeightRange(weeks: "25", days: "1", maxweight: "0.82", minweight: "0.78", average: "0.8"));
                loWeightRanges.Add(new WeightRange(weeks: "25", days: "2", maxweight: "0.84", minweight: "0.79", average: "0.815"));
                loWeightRanges.Add(new WeightRange(weeks: "25", days: "3", maxweight: "0.86", minweight: "0.8", average: "0.83"));
                loWeightRanges.Add(new WeightRange(weeks: "25", days: "4", maxweight: "0.87", minweight: "0.82", average: "0.845"));
                loWeightRanges.Add(new WeightRange(weeks: "25", days: "5", maxweight: "0.89", minweight: "0.83", average: "0.86"));
                loWeightRanges.Add(new WeightRange(weeks: "25", days: "6", maxweight: "0.9", minweight: "0.85", average: "0.875"));
                loWeightRanges.Add(new WeightRange(weeks: "26", days: "0", maxweight: "0.92", minweight: "0.86", average: "0.89"));
                loWeightRanges.Add(new WeightRange(weeks: "26", days: "1", maxweight: "0.93", minweight: "0.88", average: "0.905"));
                loWeightRanges.Add(new WeightRange(weeks: "26", days: "2", maxweight: "0.95", minweight: "0.9", average: "0.925"));
                loWeightRanges.Add(new WeightRange(weeks: "26", days: "3", maxweight: "0.97", minweight: "0.91", average: "0.94"));
                loWeightRanges.Add(new WeightRange(weeks: "26", days: "4", maxweight: "0.99", minweight: "0.93", average: "0.96"));
                loWeightRanges.Add(new WeightRange(weeks: "26", days: "5", maxweight: "1", minweight: "0.94", average: "0.97"));
                loWeightRanges.Add(new WeightRange(weeks: "26", days: "6", maxweight: "1.01", minweight: "0.96", average: "0.985"));
                loWeightRanges.Add(new WeightRange(weeks: "27", days: "0", maxweight: "1.03", minweight: "0.98", average: "1.005"));
                loWeightRanges.Add(new WeightRange(weeks: "27", days: "1", maxweight: "1.05", minweight: "0.99", average: "1.02"));
                loWeightRanges.Add(new WeightRange(weeks: "27", days: "2", maxweight: "1.07", minweight: "1", average: "1.035"));
                loWeightRanges.Add(new WeightRange(weeks: "27", days: "3", maxweight: "1.08", minweight: "1.02", average: "1.05"));
                loWeightRanges.Add(new WeightRange(weeks: "27", days: "4", maxweight: "1.1", minweight: "1.04", average: "1.07"));
                loWeightRanges.Add(new WeightRange(weeks: "27", days: "5", maxweight: "1.12", minweight: "1.06", average: "1.09"));
                loWeightRanges.Add(new WeightRange(weeks: "27", days: "6", maxweight: "1.13", minweight: "1.07", average: "1.1"));
                loWeightRanges.Add(new WeightRange(weeks: "28", days: "0", maxweight: "1.16", minweight: "1.09", average: "1.125"));
                loWeightRanges.Add(new WeightRange(weeks: "28", days: "1", maxweight: "1.18", minweight: "1.1", average: "1.14"));
                // Rows are not kept in week order here. Code that looks rows up has to match on
                // week and day, not on list position.
                loWeightRanges.Add(new WeightRange(weeks: "23", days: "0", maxweight: "0.61", minweight: "0.56", average: "0.585"));
                loWeightRanges.Add(new WeightRange(weeks: "28", days: "2", maxweight: "1.19", minweight: "1.12", average: "1.155"));
                loWeightRanges.Add(new WeightRange(weeks: "28", days: "3", maxweight: "1.21", minweight: "1.14", average: "1.175"));
                loWeightRanges.Add(new WeightRange(weeks: "28", days: "4", maxweight: "1.23", minweight: "1.16", average: "1.195"));
                loWeightRanges.Add(new WeightRange(weeks: "28", days: "5", maxweight: "1.25", minweight: "1.18", average: "1.215"));
                loWeightRanges.Add(new WeightRange(weeks: "28", days: "6", maxweight: "1.27", minweight: "1.19", average: "1.23"));
                loWeightRanges.Add(new WeightRange(weeks: "29", days: "0", maxweight: "1.28", minweight: "1.21", average: "1.245"));
                loWeightRanges.Add(new WeightRange(weeks: "29", days: "1", maxweight: "1.3", minweight: "1.23", average: "1.265"));
                loWeightRanges.Add(new WeightRange(weeks: "29", days: "2", maxweight: "1.32", minweight: "1.25", average: "1.285"));
                loWeightRanges.Add(new WeightRange(weeks: "29", days: "3", maxweight: "1.35", minweight: "1.27", average: "1.31"));
                loWeightRanges.Add(new WeightRange(weeks: "29", days: "4", maxweight: "1.37", minweight: "1.29", average: "1.33"));
                loWeightRanges.Add(new WeightRange(weeks: "29", days: "5", maxweight: "1.39", minweight: "1.31", average: "1.35"));
                loWeightRanges.Add(new WeightRange(weeks: "29", days: "6", maxweight: "1.41", minweight: "1.33", average: "1.37"));
                loWeightRanges.Add(new WeightRange(weeks: "30", days: "0", maxweight: "1.42", minweight: "1.36", average: "1.39"));
                loWeightRanges.Add(new WeightRange(weeks: "30", days: "1", maxweight: "1.45", minweight: "1.38", average: "1.415"));
                loWeightRanges.Add(new WeightRange(weeks: "30", days: "2", maxweight: "1.48", minweight: "1.4", average: "1.44"));
                loWeightRanges.Add(new WeightRange(weeks: "30", days: "3", maxweight: "1.5", minweight: "1.42", average: "1.46"));
                loWeightRanges.Add(new WeightRange(weeks: "30", days: "4", maxweight: "1.52", minweight: "1.44", average: "1.48"));
                loWeightRanges.Add(new WeightRange(weeks: "30", days: "5", maxweight: "1.55", minweight: "1.47", average: "1.51"));
                loWeightRanges.Add(new WeightRange(weeks: "30", days: "6", maxweight: "1.58", minweight: "1.49", average: "1.535"));
                loWeightRanges.Add(new WeightRange(weeks: "31", days: "0", maxweight: "1.6", minweight: "1.51", average: "1.555"));
                loWeightRanges.Add(new WeightRange(weeks: "31", days: "1", maxweight: "1.62", minweight: "1.54", average: "1.58"));
                loWeightRanges.Add(new WeightRange(weeks: "31", days: "2", maxweight: "1.65", minweight: "1.57", average: "1.61"));
                loWeightRanges.Add(new WeightRange(weeks: "31", days: "3", maxweight: "1.68", minweight: "1.59", average: "1.635"));
                loWeightRanges.Add(new WeightRange(weeks: "31", days: "4", maxweight: "1.71", minweight: "1.62", average: "1.665"));
                loWeightRanges.Add(new WeightRange(weeks: "31", days: "5", maxweight: "1.74", minweight: "1.65", average: "1.695"));
                loWeightRanges.Add(new WeightRange(weeks: "31", days: "6", maxweight: "1.77", minweight: "1.68", average: "1.725"));
                loWeightRanges.Add(new WeightRange(weeks: "32", days: "0", maxweight: "1.79", minweight: "1.7", average: "1.745"));
                loWeightRanges.Add(new WeightRange(weeks: "32", days: "1", maxweight: "1.82", minweight: "1.73", average: "1.775"));
                loWeightRanges.Add(new WeightRange(weeks: "32", days: "2", maxweight: "1.85", minweight: "1.77", average: "1.81"));
                loWeightRanges.Add(new WeightRange(weeks: "32", days: "3", maxweight: "1.88", minweight: "1.79", average: "1.835"));
                loWeightRanges.Add(new WeightRange(weeks: "32", days: "4", maxweight: "1.91", minweight: "1.82", average: "1.865"));
                loWeightRanges.Add(new WeightRange(weeks: "32", days: "5", maxweight: "1.95", minweight: "1.84", average: "1.895"));
                loWeightRanges.Add(new WeightRange(weeks: "32", days: "6", maxweight: "1.98", minweight: "1.87", average: "1.925"));
                loWeightRanges.Add(new WeightRange(weeks: "33", days: "0", maxweight: "2", minweight: "1.9", average: "1.95"));
                loWeightRanges.Add(new WeightRange(weeks: "33", days: "1", maxweight: "2.03", minweight: "1.93", average: "1.98"));
                loWeightRanges.Add(new WeightRange(weeks: "33", days: "2", maxweight: "2.08", minweight: "1.97", average: "2.025"));
                loWeightRanges.Add(new WeightRange(weeks: "33", days: "3", maxweight: "2.1", minweight: "2", average: "2.05"));
                loWeightRanges.Add(new WeightRange(weeks: "33", days: "4", maxweight: "2.14", minweight: "2.03", average: "2.085"));
                loWeightRanges.Add(new WeightRange(weeks: "33", days: "5", maxweight: "2.18", minweight: "2.07", average: "2.125"));
                loWeightRanges.Add(new WeightRange(weeks: "33", days: "6", maxweight: "2.2", minweight: "2.09", average: "2.145"));
                loWeightRanges.Add(new WeightRange(weeks: "34", days: "0", maxweight: "2.24", minweight: "2.12", average: "2.18"));
                loWeightRanges.Add(new WeightRange(weeks: "34", days: "1", maxweight: "2.28", minweight: "2.16", average: "2.22"));
                loWeightRanges.Add(new WeightRange(weeks: "34", days: "2", maxweight: "2.3", minweight: "2.19", average: "2.245"));
                loWeightRanges.Add(new WeightRange(weeks: "34", days: "3", maxweight: "2.34", minweight: "2.21", average: "2.275"));
                loWeightRanges.Add(new WeightRange(weeks: "34", days: "4", maxweight: "2.38", minweight: "2.26", average: "2.32"));
                loWeightRanges.Add(new WeightRange(weeks: "34", days: "5", maxweight: "2.41", minweight: "2.29", average: "2.35"));
                loWeightRanges.Add(new WeightRange(weeks: "34", days: "6", maxweight: "2.44", minweight: "2.32", average: "2.38"));
                loWeightRanges.Add(new WeightRange(weeks: "35", days: "0", maxweight: "2.48", minweight: "2.35", average: "2.415"));
                loWeightRanges.Add(new WeightRange(weeks: "35", days: "1", maxweight: "2.51", minweight: "2.39", average: "2.45"));
                loWeightRanges.Add(new WeightRange(weeks: "35", days: "2", maxweight: "2.55", minweight: "2.42", average: "2.485"));
                loWeightRanges.Add(new WeightRange(weeks: "35", days: "3", maxweight: "2.58", minweight: "2.44", average: "2.51"));
                loWeightRanges.Add(new WeightRange(weeks: "35", days: "4", maxweight: "2.61", minweight: "2.48", average: "2.545"));
                loWeightRanges.Add(new WeightRange(weeks: "35", days: "5", maxweight: "2.65", minweight: "2.52", average: "2.585"));
                loWeightRanges.Add(new WeightRange(weeks: "35", days: "6", maxweight: "2.68", minweight: "2.55", average: "2.615"));
                loWeightRanges.Add(new WeightRange(weeks: "36", days: "0", maxweight: "2.71", minweight: "2.58", average: "2.645"));
                loWeightRanges.Add(new WeightRange(weeks: "36", days: "1", maxweight: "2.75", minweight: "2.61", average: "2.68"));
                loWeightRanges.Add(new WeightRange(weeks: "36", days: "2", maxweight: "2.79", minweight: "2.64", average: "2.715"));
                loWeightRanges.Add(new WeightRange(weeks: "36", days: "3", maxweight: "2.82", minweight: "2.68", average: "2.75"));
                loWeightRanges.Add(new WeightRange(weeks: "36", days: "4", maxweight: "2.85", minweight: "2.71", average: "2.78"));
                loWeightRanges.Add(new WeightRange(weeks: "36", days: "5", maxweight: "2.88", minweight: "2.74", average: "2.81"));
                loWeightRanges.Add(new WeightRange(weeks: "36", days: "6", maxweight: "2.92", minweight: "2.78", average: "2.85"));
                loWeightRanges.Add(new WeightRange(weeks: "37", days: "0", maxweight: "2.95", minweight: "2.81", average: "2.88"));
                loWeightRanges.Add(new WeightRange(weeks: "37", days: "1", maxweight: "2.98", minweight: "2.84", average: "2.91"));
                loWeightRanges.Add(new WeightRange(weeks: "37", days: "2", maxweight: "3.01", minweight: "2.87", average: "2.94"));
                loWeightRanges.Add(new WeightRange(weeks: "37", days: "3", maxweight: "3.04", minweight: "2.9", average: "2.97"));
                loWeightRanges.Add(new WeightRange(weeks: "37", days: "4", maxweight: "3.08", minweight: "2.93", average: "3.005"));
                loWeightRanges.Add(new WeightRange(weeks: "37", days: "5", maxweight: "3.1", minweight: "2.97", average: "3.035"));
                loWeightRanges.Add(new WeightRange(weeks: "37", days: "6", maxweight: "3.14", minweight: "3", average: "3.07"));
                loWeightRanges.Add(new WeightRange(weeks: "38", days: "0", maxweight: "3.17", minweight: "3.02", average: "3.095"));
                loWeightRanges.Add(new WeightRange(weeks: "38", days: "1", maxweight: "3.2", minweight: "3.05", average: "3.125"));
                loWeightRanges.Add(new WeightRange(weeks: "38", days: "2", maxweight: "3.22", minweight: "3.08", average: "3.15"));
                loWeightRanges.Add(new WeightRange(weeks: "38", days: "3", maxweight: "3.26", minweight: "3.1", average: "3.18"));
                loWeightRanges.Add(new WeightRange(weeks: "38", days: "4", maxweight: "3.28", minweight: "3.14", average: "3.21"));
                loWeightRanges.Add(new WeightRange(weeks: "38", days: "5", maxweight: "3.31", minweight: "3.17", average: "3.24"));
                loWeightRanges.Add(new WeightRange(weeks: "38", days: "6", maxweight: "3.34", minweight: "3.2", average: "3.27"));
                loWeightRanges.Add(new WeightRange(weeks: "39", days: "0", maxweight: "3.37", minweight: "3.22", average: "3.295"));
                loWeightRanges.Add(new WeightRange(weeks: "39", days: "1", maxweight: "3.4", minweight: "3.25", average: "3.325"));
                loWeightRanges.Add(new WeightRange(weeks: "39", days: "2", maxweight: "3.42", minweight: "3.28", average: "3.35"));
                loWeightRanges.Add(new WeightRange(weeks: "39", days: "3", maxweight: "3.45", minweight: "3.3", average: "3.375"));
                loWeightRanges.Add(new WeightRange(weeks: "39", days: "4", maxweight: "3.47", minweight: "3.32", average: "3.395"));
                loWeightRanges.Add(new WeightRange(weeks: "39", days: "5", maxweight: "3.5", minweight: "3.36", average: "3.43"));
                loWeightRanges.Add(new WeightRange(weeks: "39", days: "6", maxweight: "3.52", minweight: "3.39", average: "3.455"));
                loWeightRanges.Add(new WeightRange(weeks: "40", days: "0", maxweight: "3.55", minweight: "3.41", average: "3.48"));
                loWeightRanges.Add(new WeightRange(weeks: "40", days: "1", maxweight: "3.57", minweight: "3.43", average: "3.5"));
                loWeightRanges.Add(new WeightRange(weeks: "40", days: "2", maxweight: "3.59", minweight: "3.45", average: "3.52"));
                loWeightRanges.Add(new WeightRange(weeks: "40", days: "3", maxweight: "3.61", minweight: "3.48", average: "3.545"));
                loWeightRanges.Add(new WeightRange(weeks: "40", days: "4", maxweight: "3.64", minweight: "3.49", average: "3.565"));
                loWeightRanges.Add(new WeightRange(weeks: "40", days: "5", maxweight: "3.67", minweight: "3.51", average: "3.59"));
                loWeightRanges.Add(new WeightRange(weeks: "40", days: "6", maxweight: "3.69", minweight: "3.53", average: "3.61"));
                loWeightRanges.Add(new WeightRange(weeks: "41", days: "0", maxweight: "3.71", minweight: "3.55", average: "3.63"));
                loWeightRanges.Add(new WeightRange(weeks: "41", days: "1", maxweight: "3.73", minweight: "3.57", average: "3.65"));
                loWeightRanges.Add(new WeightRange(weeks: "41", days: "2", maxweight: "3.75", minweight: "3.59", average: "3.67"));
                // The midpoint rule also holds here: (3.4 + 3.78) / 2 = 3.59.
                loWeightRanges.Add(new WeightRange(weeks: "41", days: "3", maxweight: "3.78", minweight: "3.4", average: "3.59"));
                loWeightRanges.Add(new WeightRange(weeks: "41", days: "4", maxweight: "3.8", minweight: "3.42", average: "3.61"));
                loWeightRanges.Add(new WeightRange(weeks: "41", days: "5", maxweight: "3.82", minweight: "3.43", average: "3.625"));
                loWeightRanges.Add(new WeightRange(weeks: "41", days: "6", maxweight: "3.84", minweight: "3.45", average: "3.645"));
                loWeightRanges.Add(new WeightRange(weeks: "42", days: "0", maxweight: "3.86", minweight: "3.47", average: "3.665"));

                // Assigned only after every row is added. If the building fails, WeightRanges is
                // left unset and ErrorMessage explains why.
                loWeightFigures.WeightRanges = loWeightRanges;
            }
            catch (Exception ex)
            {
                // The error is kept instead of thrown, so callers must check ErrorMessage.
                loWeightFigures.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }
            return loWeightFigures;
        }

        /// <summary>
        /// Average weights by age in days, split by sex. Each range is inclusive and ends 0.001 or
        /// 0.501 below the next start. For example, 0–6.999 is followed by 7.
        /// </summary>
        public static WHOWeightFigures WHOGetWeightFigures()
        {
            WHOWeightFigures loWeightFigures = new WHOWeightFigures();
            try
            {
                List<WHOWeightRange> loWeightRanges = new List<WHOWeightRange>();

                // Rows are one week wide up to day 90.999. From 91 they are about one month wide
                // (30.5 days), and from 3655 about three months wide (91.5 days).
                loWeightRanges.Add(new WHOWeightRange(fromDays: 0.0, toDays: 6.999, maleAverage: 3.3, femaleAverage: 3.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 7, toDays: 13.999, maleAverage: 3.5, femaleAverage: 3.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 14.0, toDays: 20.999, maleAverage: 3.8, femaleAverage: 3.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 21.0, toDays: 27.999, maleAverage: 4.1, femaleAverage: 3.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 28.0, toDays: 34.999, maleAverage: 4.4, femaleAverage: 4.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 35.0, toDays: 41.999, maleAverage: 4.7, femaleAverage: 4.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 42.0, toDays: 48.999, maleAverage: 4.9, femaleAverage: 4.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 49.0, toDays: 55.999, maleAverage: 5.2, femaleAverage: 4.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 56.0, toDays: 62.999, maleAverage: 5.4, femaleAverage: 5.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 63.0, toDays: 69.999, maleAverage: 5.6, femaleAverage: 5.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 70.0, toDays: 76.999, maleAverage: 5.8, femaleAverage: 5.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 77.0, toDays: 83.999, maleAverage: 6.0, femaleAverage: 5.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 84.0, toDays: 90.999, maleAverage: 6.2, femaleAverage: 5.7));
                // This row spans 31 days (91–121.999), which is wider than the weekly rows before
                // it.
                loWeightRanges.Add(new WHOWeightRange(fromDays: 91.0, toDays: 121.999, maleAverage: 6.4, femaleAverage: 5.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 122.0, toDays: 152.499, maleAverage: 7.0, femaleAverage: 6.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 152.5, toDays: 182.999, maleAverage: 7.5, femaleAverage: 6.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 183.0, toDays: 213.499, maleAverage: 7.9, femaleAverage: 7.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 213.5, toDays: 243.999, maleAverage: 8.3, femaleAverage: 7.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 244.0, toDays: 274.499, maleAverage: 8.6, femaleAverage: 7.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 274.5, toDays: 304.999, maleAverage: 8.9, femaleAverage: 8.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 305.0, toDays: 335.499, maleAverage: 9.2, femaleAverage: 8.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 335.5, toDays: 365.499, maleAverage: 9.4, femaleAverage: 8.7));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 365.5, toDays: 395.999, maleAverage: 9.6, femaleAverage: 8.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 396.0, toDays: 426.499, maleAverage: 9.9, femaleAverage: 9.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 426.5, toDays: 456.999, maleAverage: 10.1, femaleAverage: 9.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 457.0, toDays: 487.499, maleAverage: 10.3, femaleAverage: 9.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 487.5, toDays: 517.999, maleAverage: 10.5, femaleAverage: 9.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 518.0, toDays: 548.499, maleAverage: 10.7, femaleAverage: 10.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 548.5, toDays: 578.999, maleAverage: 10.9, femaleAverage: 10.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 579.0, toDays: 609.499, maleAverage: 11.1, femaleAverage: 10.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 609.5, toDays: 639.999, maleAverage: 11.3, femaleAverage: 10.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 640.0, toDays: 670.499, maleAverage: 11.5, femaleAverage: 10.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 670.5, toDays: 700.999, maleAverage: 11.8, femaleAverage: 11.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 701.0, toDays: 730.999, maleAverage: 12.0, femaleAverage: 11.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 731.0, toDays: 761.499, maleAverage: 12.2, femaleAverage: 11.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 761.5, toDays: 791.999, maleAverage: 12.4, femaleAverage: 11.7));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 792.0, toDays: 822.499, maleAverage: 12.5, femaleAverage: 11.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 822.5, toDays: 852.999, maleAverage: 12.7, femaleAverage: 12.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 853.0, toDays: 883.499, maleAverage: 12.9, femaleAverage: 12.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 883.5, toDays: 913.999, maleAverage: 13.1, femaleAverage: 12.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 914.0, toDays: 944.499, maleAverage: 13.3, femaleAverage: 12.7));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 944.5, toDays: 974.999, maleAverage: 13.5, femaleAverage: 12.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 975.0, toDays: 1005.499, maleAverage: 13.7, femaleAverage: 13.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1005.5, toDays: 1035.999, maleAverage: 13.8, femaleAverage: 13.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1036.0, toDays: 1066.499, maleAverage: 14.0, femaleAverage: 13.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1066.5, toDays: 1096.499, maleAverage: 14.2, femaleAverage: 13.7));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1096.5, toDays: 1126.999, maleAverage: 14.3, femaleAverage: 13.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1127.0, toDays: 1157.499, maleAverage: 14.5, femaleAverage: 14.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1157.5, toDays: 1187.999, maleAverage: 14.7, femaleAverage: 14.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1188.0, toDays: 1218.499, maleAverage: 14.8, femaleAverage: 14.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1218.5, toDays: 1248.999, maleAverage: 15.0, femaleAverage: 14.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1249.0, toDays: 1279.499, maleAverage: 15.2, femaleAverage: 14.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1279.5, toDays: 1309.999, maleAverage: 15.3, femaleAverage: 15.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1310.0, toDays: 1340.499, maleAverage: 15.5, femaleAverage: 15.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1340.5, toDays: 1370.999, maleAverage: 15.7, femaleAverage: 15.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1371.0, toDays: 1401.499, maleAverage: 15.8, femaleAverage: 15.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1401.5, toDays: 1431.999, maleAverage: 16.0, femaleAverage: 15.7));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1432.0, toDays: 1461.999, maleAverage: 16.2, femaleAverage: 15.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1462.0, toDays: 1492.499, maleAverage: 16.3, femaleAverage: 16.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1492.5, toDays: 1522.999, maleAverage: 16.5, femaleAverage: 16.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1523.0, toDays: 1553.499, maleAverage: 16.7, femaleAverage: 16.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1553.5, toDays: 1583.999, maleAverage: 16.8, femaleAverage: 16.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1584.0, toDays: 1614.499, maleAverage: 17.0, femaleAverage: 16.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1614.5, toDays: 1644.999, maleAverage: 17.2, femaleAverage: 17.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1645.0, toDays: 1675.499, maleAverage: 17.3, femaleAverage: 17.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1675.5, toDays: 1705.999, maleAverage: 17.5, femaleAverage: 17.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1706.0, toDays: 1736.499, maleAverage: 17.7, femaleAverage: 17.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1736.5, toDays: 1766.999, maleAverage: 17.8, femaleAverage: 17.7));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1767.0, toDays: 1797.499, maleAverage: 18.0, femaleAverage: 17.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1797.5, toDays: 1827.499, maleAverage: 18.2, femaleAverage: 18.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1827.5, toDays: 1857.999, maleAverage: 18.3, femaleAverage: 18.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1858.0, toDays: 1888.499, maleAverage: 18.5, femaleAverage: 18.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1888.5, toDays: 1918.999, maleAverage: 18.7, femaleAverage: 18.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1919.0, toDays: 1949.499, maleAverage: 18.9, femaleAverage: 18.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1949.5, toDays: 1979.999, maleAverage: 19.0, femaleAverage: 18.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 1980.0, toDays: 2010.499, maleAverage: 19.2, femaleAverage: 19.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2010.5, toDays: 2040.999, maleAverage: 19.4, femaleAverage: 19.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2041.0, toDays: 2071.499, maleAverage: 19.6, femaleAverage: 19.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2071.5, toDays: 2101.999, maleAverage: 19.8, femaleAverage: 19.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2102.0, toDays: 2132.499, maleAverage: 19.9, femaleAverage: 19.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2132.5, toDays: 2162.999, maleAverage: 20.1, femaleAverage: 19.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2163.0, toDays: 2192.999, maleAverage: 20.3, femaleAverage: 20.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2193.0, toDays: 2223.499, maleAverage: 20.5, femaleAverage: 20.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2223.5, toDays: 2253.999, maleAverage: 20.7, femaleAverage: 20.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2254.0, toDays: 2284.499, maleAverage: 20.9, femaleAverage: 20.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2284.5, toDays: 2314.999, maleAverage: 21.1, femaleAverage: 20.7));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2315.0, toDays: 2345.499, maleAverage: 21.3, femaleAverage: 20.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2345.5, toDays: 2375.999, maleAverage: 21.5, femaleAverage: 21.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2376.0, toDays: 2406.499, maleAverage: 21.7, femaleAverage: 21.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2406.5, toDays: 2436.999, maleAverage: 21.9, femaleAverage: 21.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2437.0, toDays: 2467.499, maleAverage: 22.1, femaleAverage: 21.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2467.5, toDays: 2497.999, maleAverage: 22.3, femaleAverage: 21.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2498.0, toDays: 2528.499, maleAverage: 22.5, femaleAverage: 22.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2528.5, toDays: 2558.499, maleAverage: 22.7, femaleAverage: 22.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2558.5, toDays: 2588.999, maleAverage: 22.9, femaleAverage: 22.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2589.0, toDays: 2619.499, maleAverage: 23.1, femaleAverage: 22.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2619.5, toDays: 2649.999, maleAverage: 23.3, femaleAverage: 22.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2650.0, toDays: 2680.499, maleAverage: 23.5, femaleAverage: 23.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2680.5, toDays: 2710.999, maleAverage: 23.7, femaleAverage: 23.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2711.0, toDays: 2741.499, maleAverage: 23.9, femaleAverage: 23.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2741.5, toDays: 2771.999, maleAverage: 24.1, femaleAverage: 23.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2772.0, toDays: 2802.499, maleAverage: 24.3, femaleAverage: 23.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2802.5, toDays: 2832.999, maleAverage: 24.6, femaleAverage: 24.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2833.0, toDays: 2863.499, maleAverage: 24.8, femaleAverage: 24.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2863.5, toDays: 2893.999, maleAverage: 25.0, femaleAverage: 24.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2894.0, toDays: 2923.999, maleAverage: 25.2, femaleAverage: 24.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2924.0, toDays: 2954.499, maleAverage: 25.4, femaleAverage: 25.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2954.5, toDays: 2984.999, maleAverage: 25.6, femaleAverage: 25.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 2985.0, toDays: 3015.499, maleAverage: 25.9, femaleAverage: 25.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3015.5, toDays: 3045.999, maleAverage: 26.1, femaleAverage: 25.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3046.0, toDays: 3076.499, maleAverage: 26.3, femaleAverage: 26.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3076.5, toDays: 3106.999, maleAverage: 26.5, femaleAverage: 26.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3107.0, toDays: 3137.499, maleAverage: 26.7, femaleAverage: 26.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3137.5, toDays: 3167.999, maleAverage: 27.0, femaleAverage: 26.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3168.0, toDays: 3198.499, maleAverage: 27.2, femaleAverage: 27.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3198.5, toDays: 3228.999, maleAverage: 27.4, femaleAverage: 27.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3229.0, toDays: 3259.499, maleAverage: 27.6, femaleAverage: 27.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3259.5, toDays: 3289.499, maleAverage: 27.9, femaleAverage: 27.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3289.5, toDays: 3319.999, maleAverage: 28.1, femaleAverage: 28.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3320.0, toDays: 3350.499, maleAverage: 28.3, femaleAverage: 28.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3350.5, toDays: 3380.999, maleAverage: 28.6, femaleAverage: 28.8));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3381.0, toDays: 3411.499, maleAverage: 28.8, femaleAverage: 29.1));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3411.5, toDays: 3441.999, maleAverage: 29.1, femaleAverage: 29.4));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3442.0, toDays: 3472.499, maleAverage: 29.3, femaleAverage: 29.7));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3472.5, toDays: 3502.999, maleAverage: 29.6, femaleAverage: 30.0));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3503.0, toDays: 3533.499, maleAverage: 29.8, femaleAverage: 30.3));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3533.5, toDays: 3563.999, maleAverage: 30.1, femaleAverage: 30.6));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3564.0, toDays: 3594.499, maleAverage: 30.4, femaleAverage: 30.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3594.5, toDays: 3624.999, maleAverage: 30.6, femaleAverage: 31.2));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3625.0, toDays: 3654.999, maleAverage: 30.9, femaleAverage: 31.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3655.0, toDays: 3746.499, maleAverage: 31.2, femaleAverage: 31.9));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3746.5, toDays: 3837.999, maleAverage: 32, femaleAverage: 33));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3838.0, toDays: 3929.499, maleAverage: 33, femaleAverage: 34));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 3929.5, toDays: 4020.499, maleAverage: 33.5, femaleAverage: 35));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4020.5, toDays: 4111.999, maleAverage: 34.5, femaleAverage: 36));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4112.0, toDays: 4203.499, maleAverage: 35, femaleAverage: 37));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4203.5, toDays: 4294.999, maleAverage: 36, femaleAverage: 38));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4295.0, toDays: 4385.999, maleAverage: 37, femaleAverage: 39));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4386.0, toDays: 4477.499, maleAverage: 38, femaleAverage: 40));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4477.5, toDays: 4568.999, maleAverage: 39, femaleAverage: 41.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4569.0, toDays: 4660.499, maleAverage: 40, femaleAverage: 42.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4660.5, toDays: 4751.499, maleAverage: 41.5, femaleAverage: 44));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4751.5, toDays: 4842.999, maleAverage: 43, femaleAverage: 45));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4843, toDays: 4934.499, maleAverage: 44, femaleAverage: 46.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 4934.5, toDays: 5025.999, maleAverage: 46, femaleAverage: 48));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5026, toDays: 5116.999, maleAverage: 47, femaleAverage: 49));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5117, toDays: 5208.499, maleAverage: 49, femaleAverage: 50));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5208.5, toDays: 5299.999, maleAverage: 50.5, femaleAverage: 51));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5300, toDays: 5391.499, maleAverage: 52, femaleAverage: 52));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5391.5, toDays: 5482.499, maleAverage: 53.5, femaleAverage: 52.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5482.5, toDays: 5573.999, maleAverage: 55, femaleAverage: 53));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5574, toDays: 5665.499, maleAverage: 56.5, femaleAverage: 54));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5665.5, toDays: 5756.999, maleAverage: 58, femaleAverage: 54.5));
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5757, toDays: 5847.999, maleAverage: 59, femaleAverage: 55));
                // The last row ends exactly at 5878. Ages below 0 or above 5878 have no row, and
                // lookups must handle that case.
                loWeightRanges.Add(new WHOWeightRange(fromDays: 5848, toDays: 5878, maleAverage: 60.5, femaleAverage: 55.5));

                // Assigned only after every row is added. On failure it stays unset, and
                // ErrorMessage is filled below.
                loWeightFigures.WHOWeightRanges = loWeightRanges;
            }
            catch (Exception ex)
            {
                loWeightFigures.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }
            return loWeightFigures;
        }
        #endregion

        #region BSA
        /// <summary>
        /// Maps weight ranges to body surface area. All three values are strings, in the order
        /// lower bound, upper bound, BSA.
        /// </summary>
        public static BSAFigures GetBSAFigures()
        {
            BSAFigures loBSAFigures = new BSAFigures();
            try
            {
                List<BSARange> loBSARanges = new List<BSARange>();

                // Each upper bound ends 0.001 below the next lower bound. For example, 1.249 is
                // followed by 1.250. A value such as 1.2495 falls between rows.
                loBSARanges.Add(new BSARange("0.000", "1.249", "0.100"));
                loBSARanges.Add(new BSARange("1.250", "1.749", "0.130"));
                loBSARanges.Add(new BSARange("1.750", "2.249", "0.160"));
                loBSARanges.Add(new BSARange("2.250", "2.749", "0.190"));
                loBSARanges.Add(new BSARange("2.750", "3.249", "0.210"));
                loBSARanges.Add(new BSARange("3.250", "3.749", "0.240"));
                loBSARanges.Add(new BSARange("3.750", "4.249", "0.260"));
                loBSARanges.Add(new BSARange("4.250", "4.749", "0.280"));
                loBSARanges.Add(new BSARange("4.750", "5.249", "0.300"));
                loBSARanges.Add(new BSARange("5.250", "5.749", "0.320"));
                loBSARanges.Add(new BSARange("5.750", "6.249", "0.340"));
                loBSARanges.Add(new BSARange("6.250", "6.749", "0.360"));
                loBSARanges.Add(new BSARange("6.750", "7.249", "0.380"));
                loBSARanges.Add(new BSARange("7.250", "7.749", "0.400"));
                loBSARanges.Add(new BSARange("7.750", "8.249", "0.420"));
                loBSARanges.Add(new BSARange("8.250", "8.749", "0.440"));
                loBSARanges.Add(new BSARange("8.750", "9.249", "0.460"));
                loBSARanges.Add(new BSARange("9.250", "9.749", "0.470"));
                // Rows are 0.5 wide up to 9.749. From here the width is 0.75, then 1.0, and from
                // 27.5 it grows to between 2 and 7.
                loBSARanges.Add(new BSARange("9.750", "10.499", "0.490"));
                loBSARanges.Add(new BSARange("10.500", "11.499", "0.530"));
                loBSARanges.Add(new BSARange("11.500", "12.499", "0.560"));
                loBSARanges.Add(new BSARange("12.500", "13.499", "0.590"));
                loBSARanges.Add(new BSARange("13.500", "14.499", "0.620"));
                loBSARanges.Add(new BSARange("14.500", "15.499", "0.650"));
                loBSARanges.Add(new BSARange("15.500", "16.499", "0.680"));
                loBSARanges.Add(new BSARange("16.500", "17.499", "0.710"));
                loBSARanges.Add(new BSARange("17.500", "18.499", "0.740"));
                loBSARanges.Add(new BSARange("18.500", "19.499", "0.770"));
                loBSARanges.Add(new BSARange("19.500", "20.499", "0.790"));
                loBSARanges.Add(new BSARange("20.500", "21.499", "0.820"));
                loBSARanges.Add(new BSARange("21.500", "22.499", "0.850"));
                loBSARanges.Add(new BSARange("22.500", "23.499", "0.870"));
                loBSARanges.Add(new BSARange("23.500", "24.499", "0.900"));
                loBSARanges.Add(new BSARange("24.500", "25.499", "0.920"));
                loBSARanges.Add(new BSARange("25.500", "26.499", "0.950"));
                loBSARanges.Add(new BSARange("26.500", "27.499", "0.970"));
                loBSARanges.Add(new BSARange("27.500", "29.499", "1.000"));
                loBSARanges.Add(new BSARange("29.500", "34.499", "1.100"));
                loBSARanges.Add(new BSARange("34.500", "38.499", "1.200"));
                loBSARanges.Add(new BSARange("38.500", "43.499", "1.300"));
                loBSARanges.Add(new BSARange("43.500", "48.499", "1.400"));
                loBSARanges.Add(new BSARange("48.500", "53.499", "1.500"));
                loBSARanges.Add(new BSARange("53.500", "58.499", "1.600"));
                loBSARanges.Add(new BSARange("58.500", "64.499", "1.700"));
                loBSARanges.Add(new BSARange("64.500", "69.499", "1.800"));
                loBSARanges.Add(new BSARange("69.500", "75.499", "1.900"));
                loBSARanges.Add(new BSARange("75.500", "81.499", "2.000"));
                loBSARanges.Add(new BSARange("81.500", "87.499", "2.100"));
                loBSARanges.Add(new BSARange("87.500", "93.499", "2.200"));
                // The table stops at 100.000. Heavier weights have no row.
                loBSARanges.Add(new BSARange("93.500", "100.000", "2.300"));

                loBSAFigures.BSARanges = loBSARanges;
            }
            catch (Exception ex)
            {
                // The error is recorded instead of thrown, and BSARanges stays unset.
                loBSAFigures.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }
            return loBSAFigures;
        }
        #endregion

        #region GENERAL APP METHODS
        public static AppUIControls GetUIControls(string psDirectoryPrefix, string psFilename)
        {
            AppUIControls loAppUIControls = new AppUIControls();
            // The prefix and the name are joined with no separator, so the prefix must already end
            // with one. For example, "abc/" plus "uicontrols.xml" gives "abc/uicontrols.xml".
            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, psFilename);
            try
            {
                // The reader is opened inside the try, so a missing or unreadable file ends up in
                // ErrorMessage and the method still returns an object rather than throwing.
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppUIControls));
                    // This replaces the instance created above. On a parse failure the caller gets
                    // that empty instance carrying only ErrorMessage.
                    loAppUIControls = (AppUIControls)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                loAppUIControls.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }

            return loAppUIControls;
        }

        public static UIPerspective GetUIPerspective(string psDirectoryPrefix, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            // Uses "uicontrols.xml" as the file name when the caller gives none.
            return GetUIPerspective(psDirectoryPrefix, "uicontrols.xml", psUIDeviceName, psUIPageName, psUIPerspectiveOrientation);
        }

        public static UIPerspective GetUIPerspective(string psDirectoryPrefix, string psFilename, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            UIPerspective loUIPerspective = new UIPerspective();
            AppUIControls loAppUiControls = GetUIControls(psDirectoryPrefix, psFilename);
            // Load errors are passed on through the returned perspective, so a caller can tell a
            // missing or corrupt file apart from a perspective that was not found. In the
            // not-found case InfoMessage is also set.
            loUIPerspective.ErrorMessage = loAppUiControls.ErrorMessage;
            foreach (UIDevice loUIDevice in loAppUiControls.UIDevices)
            {
                if (loUIDevice.Name == psUIDeviceName)
                {
                    foreach (UIPage loUIPage in loUIDevice.UIPages)
                    {
                        if (loUIPage.Name == psUIPageName)
                        {
                            foreach (UIPerspective loUIPerspective2 in loUIPage.UIPerspectives)
                            {
                                // An exact orientation match is accepted first. A perspective
                                // saved as "Landscape" also serves "LandscapeLeft" and
                                // "LandscapeRight", and one saved as "Portrait" also serves
                                // "PortraitUpsideDown". The first perspective in file order that
                                // passes wins, so put exact entries before generic ones when both
                                // exist.
                                if (loUIPerspective2.Orientation == psUIPerspectiveOrientation || (loUIPerspective2.Orientation == "Landscape" && (psUIPerspectiveOrientation == "LandscapeLeft" || psUIPerspectiveOrientation == "LandscapeRight") || (loUIPerspective2.Orientation == "Portrait" && psUIPerspectiveOrientation == "PortraitUpsideDown")))
                                {
                                    loUIPerspective2.InfoMessage = "UIPerspective found";
                                    // The returned perspective is the deserialized object itself,
                                    // with InfoMessage set on it. The file is read again on every
                                    // call, so this call does not share the object with any other
                                    // call.
                                    return loUIPerspective2;
                                }
                            }
                        }
                    }
                }
            }
            // If nothing matches, the caller gets a default perspective and can only recognise
            // this case by InfoMessage.
            loUIPerspective.InfoMessage = "UIPerspective not found";
            return loUIPerspective;
        }

        public static AppNotes GetNotes(string psDirectoryPrefix)
        {
            AppNotes loAppNotes = new AppNotes();
            string msComFile = "notes.xml";
            // Joined the same way as above, so the prefix needs its trailing separator.
            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppNotes));
                    loAppNotes = (AppNotes)serializer.Deserialize(reader);
                }
            }
            catch { }
            return loAppNotes;
        }

        public static Note GetNote(string psDirectoryPrefix, int piID)
        {
            Note loNote = new Note();
            // This re-reads and re-parses notes.xml on every lookup. The first note with a
            // matching ID wins.
            foreach (Note s in GetNotes(psDirectoryPrefix).Notes)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            // When no note matches, a new default Note is returned instead of null. Callers can
            // only recognise this case by its default field values.
            return loNote;
        }

        public static AppSettings GetSettings(string psDirectoryPrefix)
        {
            AppSettings loAppSettings = new AppSettings();
            string msComFile = "settings.xml";

            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    loAppSettings = (AppSettings)serializer.Deserialize(reader);
                }
            }
            catch { }
            return loAppSettings;
        }

        public static Setting GetSetting(string psDirectoryPrefix, int piID)
        {
            Setting loSetting = new Setting();
            // The first setting with a matching ID is returned. Later entries with the same ID are
            // never reached.
            foreach (Setting s in GetSettings(psDirectoryPrefix).Settings)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            // When nothing matches, a default Setting is returned, never null.
            return loSetting;
        }

        public static Setting GetSettingForAppId(string psDirectoryPrefix, string piAppID)
        {
            Setting loSetting = new Setting();
            foreach (Setting s in GetSettings(psDirectoryPrefix).Settings)
            {
                // This is a plain, case-sensitive string comparison against AppID. The first match
                // wins.
                if (s.AppID == piAppID)
                {
                    return s;
                }
            }
            return loSetting;
        }

        public static AppPodcasts GetPodcasts(string psDirectoryPrefix)
        {
            AppPodcasts loAppPodcasts = new AppPodcasts();
            string msComFile = "podcasts.xml";
            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppPodcasts));
                    loAppPodcasts = (AppPodcasts)serializer.Deserialize(reader);
                }
            }
            catch { }
            return loAppPodcasts;
        }

        public static Podcast GetPodcast(string psDirectoryPrefix, int piID)
        {
            Podcast loPodcast = new Podcast();
            // The first podcast with a matching ID wins. If none matches, a default Podcast is
            // returned below.
            foreach (Podcast s in GetPodcasts(psDirectoryPrefix).Podcasts)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loPodcast;
        }

        public static AppOtherApps GetOtherApps(string psDirectoryPrefix, string psIgnoreAppList, bool pbShowGoogleApps)
        {
            AppOtherApps loAppOtherApps = new AppOtherApps();
            string msComFile = "otherapps.xml";

            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppOtherApps));
                    // Everything after this assignment is still inside the try. If a later step
                    // throws, the catch below returns this deserialized list with the filtering
                    // only partly done.
                    loAppOtherApps = (AppOtherApps)serializer.Deserialize(reader);

                    //get rid of the ignored app if necessary
                    if (psIgnoreAppList != string.Empty)
                    {
                        int loIndexToRemove = -1;
                        int listIndex = 0;
                        //first find the index
                        foreach (OtherApp loOtherApp in loAppOtherApps.OtherApps)
                        {
                            // Every match overwrites loIndexToRemove. If several apps share the
                            // AppleID, only the last one is removed.
                            if (loOtherApp.AppleID == psIgnoreAppList)
                            {
                                loIndexToRemove = listIndex;
                            }
                            listIndex++;
                        }
                        //then remove it
                        if (loIndexToRemove > -1)
                        {
                            loAppOtherApps.OtherApps.RemoveAt(loIndexToRemove);
                        }
                    }

                    //get rid of the google apps if required
                    if (!pbShowGoogleApps)
                    {
                        // Google links are blanked instead of removing the entries, so the same
                        // apps stay in the list with an empty UrlGoogle.
                        foreach (OtherApp loOtherApp in loAppOtherApps.OtherApps)
                        {
                            loOtherApp.UrlGoogle = string.Empty;
                        }
                    }
                }
            }
            catch { }
            return loAppOtherApps;
        }

        public static AppOtherApps GetOtherApps(string psDirectoryPrefix, string psIgnoreAppList, bool pbShowGoogleApps, string psSortBy)
        {
            AppOtherApps loAppOtherApps = new AppOtherApps();
            // This call already applies the ignore and Google filters before sorting.
            loAppOtherApps = GetOtherApps(psDirectoryPrefix, psIgnoreAppList, pbShowGoogleApps);

            switch (psSortBy)
            {
                case "Apple":
                    // OrderBy is a stable sort, so apps with equal OrderApple keep their order
                    // from the file.
                    loAppOtherApps.OtherApps = loAppOtherApps.OtherApps.OrderBy(f => f.OrderApple).ToList();
                    break;
                case "Android":
                    // Also stable, so ties in OrderAndroid keep their file order.
                    loAppOtherApps.OtherApps = loAppOtherApps.OtherApps.OrderBy(f => f.OrderAndroid).ToList();
                    break;
                // Any other value, including null, leaves the list in file order.
                default:
                    break;
            }

            return loAppOtherApps;
        }

        public static OtherApp GetOtherApp(string psDirectoryPrefix, int piID)
        {
            OtherApp loOtherApp = new OtherApp();
            // The empty ignore string and true keep every app and its Google link, so any ID in
            // the file can be found.
            foreach (OtherApp s in GetOtherApps(psDirectoryPrefix, "", true).OtherApps)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loOtherApp;
        }

        public static AppSocialMedias GetSocialMedias(string psDirectoryPrefix)
        {
            AppSocialMedias loAppSocialMedias = new AppSocialMedias();
            string msComFile = "socialmedia.xml";

            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSocialMedias));
                    loAppSocialMedias = (AppSocialMedias)serializer.Deserialize(reader);
                }
            }
            catch { }
            return loAppSocialMedias;
        }

        public static SocialMedia GetSocialMedia(string psDirectoryPrefix, int piID)
        {
            SocialMedia loSocialMedia = new SocialMedia();
            // The first entry with a matching ID wins. If none matches, a default SocialMedia is
            // returned below.
            foreach (SocialMedia s in GetSocialMedias(psDirectoryPrefix).SocialMedias)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loSocialMedia;
        }

        public static AppContributors GetContributors(string psDirectoryPrefix, string psAppleId)
        {
            AppContributors loAppContributors = new AppContributors();
            string msComFile = "contributors.xml";
            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppContributors));
                    loAppContributors = (AppContributors)serializer.Deserialize(reader);

                    //filter by apple ID
                    if (loAppContributors != null)
                    {
                        if (loAppContributors.ExtraContributors != null && loAppContributors.ExtraContributors.Count > 0)
                        {
                            List<Contributor> loContributors = new List<Contributor>();
                            // If anything here throws, the merged list is never assigned.
                            // Contributors then keeps its original content from the file.
                            try
                            {
                                // The base contributors are copied first, so when IDs are equal
                                // the base entries come before the extras in the stable sort
                                // below.
                                foreach (Contributor loContributor in loAppContributors.Contributors)
                                {
                                    loContributors.Add(loContributor);
                                }
                                foreach (ExtraContributor loExtraContributor in loAppContributors.ExtraContributors)
                                {
                                    // AppleID is turned into a string and compared exactly with
                                    // psAppleId. Extras that belong to other apps are left out.
                                    if (loExtraContributor.AppleID.ToString() == psAppleId)
                                    {
                                        // Only these six fields are copied from the extra
                                        // contributor into the new Contributor.
                                        Contributor loNewContributor = new Contributor();
                                        loNewContributor.ID = loExtraContributor.ID;
                                        loNewContributor.Description = loExtraContributor.Description;
                                        loNewContributor.Name = loExtraContributor.Name;
                                        loNewContributor.Title = loExtraContributor.Title;
                                        loNewContributor.ImageUrl = loExtraContributor.ImageUrl;
                                        loNewContributor.Url = loExtraContributor.Url;

                                        loContributors.Add(loNewContributor);
                                    }
                                }
                                // Assigned only after both loops finish, so a failure part way
                                // through never leaves a half-merged list.
                                loAppContributors.Contributors = loContributors;

                                //sort by ID
                                loAppContributors.Contributors = loAppContributors.Contributors.OrderBy(f => f.ID).ToList();
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                }
            }
            catch { }
            return loAppContributors;
        }

        public static Contributor GetContributor(string psDirectoryPrefix, string psAppleID, int piID)
        {
            Contributor loContributor = new Contributor();
            // The merge depends on psAppleID, so an extra contributor can only be found with the
            // AppleID it belongs to.
            foreach (Contributor s in GetContributors(psDirectoryPrefix, psAppleID).Contributors)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            return loContributor;
        }

        public static AppSupports GetSupports(string psDirectoryPrefix, string psXMLFileName, string psExcludeList)
        {
            AppSupports loAppSupports = new AppSupports();
            string msComFile = psXMLFileName;
            // The file name comes from the caller, with no default, and is joined to the prefix
            // with no separator.
            string lsCompleteFilename = string.Format("{0}{1}", psDirectoryPrefix, msComFile);
            try
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(lsCompleteFilename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSupports));
                    loAppSupports = (AppSupports)serializer.Deserialize(reader);

                    //loop through the supports and remove the ones whose name matches psExcludeList
                    for (int i = loAppSupports.Supports.Count - 1; i >= 0; i--)
                    {
                        // The whole name is compared ignoring case, through the culture-sensitive
                        // ToUpper. psExcludeList is one name, not a list. A null value throws
                        // here, and the catch then returns the deserialized list without
                        // filtering.
                        if (loAppSupports.Supports[i].Name.ToUpper() == psExcludeList.ToUpper())
                        {
                            loAppSupports.Supports.RemoveAt(i);
                        }
                    }
                }
            }
            catch { }
            return loAppSupports;
        }

        public static Support GetSupport(string psDirectoryPrefix, string psXMLFileName, int piID)
        {
            Support loSupport = new Support();
            // Passing "" excludes only supports whose name is empty, so almost every ID can be
            // found. The first match wins.
            foreach (Support s in GetSupports(psDirectoryPrefix, psXMLFileName, "").Supports)
            {
                if (s.ID == piID)
                {
                    return s;
                }
            }
            // When nothing matches, a default Support is returned, never null.
            return loSupport;
        }



        #endregion
    }
}
