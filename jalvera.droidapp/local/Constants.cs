/*
 * Fixed settings grouped into nested static classes: relative paths for bundled content, field
 * widths, font sizes for phone and tablet, a preference key and application switches. Every value
 * is a compile-time constant, so callers read them straight from the class. Constants, FontSizes
 * and Application are partial, so other declarations may add members to them.
 */
using System;

namespace jalvera.droidapp.local
{
	public partial class Constants
	{
		/// <summary>
		/// The nested classes are static, so an instance of Constants holds no data.
		/// </summary>
		public Constants ()
		{
		}

		public static class DataLocation
		{
			/// <summary>
			/// XML ends with a slash, so a file name can be joined to it directly: XML +
			/// XMLFileNames.SupportFilename gives "XML/picu_support.xml".
			/// </summary>
			public const string XML =  "XML/";
			public const string InstructionsLocation =  "picu_instructions.html";
			public const string NoInstructionsLocation = "HTML/noinstructions.html";
			public const string DisclaimerLocation = "HTML/disclaimer.html";
			public const string PDFTempFileName = "PICU.pdf";

		}

		public static class XMLFileNames
		{
			public const string SupportFilename = "picu_support.xml";
		}

		public static class Dimensions
		{
			/// <summary>
			/// The tablet font sizes below equal the phone sizes times 1.5 (14 × 1.5 = 21, 12 × 1.5
			/// = 18), apart from AdditionalValueTrim, where 11 × 1.5 = 16.5 is stored as 16.
			/// </summary>
			public const float TabletToPhoneRatio = 1.5f;
			/// <summary>
			/// Five widths share 40; only KgsWidthNormal differs, at 55.
			/// </summary>
			public const int YearsWidthNormal = 40;
			public const int MonthsWidthNormal = 40;
			public const int DaysWidthNormal = 40;
			public const int PoundsWidthNormal = 40;
			public const int OuncesWidthNormal = 40;
			public const int KgsWidthNormal = 55;
		}

		public static partial class FontSizes
		{
			public static partial class Phone
			{
				/// <summary>
				/// Phone and Tablet declare the same fourteen names here, so the two sets line up
				/// name for name.
				/// </summary>
				public const int PageTrim = 16;
				public const int HeaderListName = 18;
				public const int ClassHeader = 24;
				public const int ScreenHeader = 14;
				public const int SectionHeader = 20;
				public const int AlgorithmText= 12;
				public const int ListDrug = 14;
				public const int ListRoute = 14;
				public const int ListDose = 14;
				public const int ListComments = 12;
				public const int ListFormula = 12;
				public const int ListAdministration = 12;
				public const int WebLinkText = 12;
				public const int AdditionalValueTrim = 11;
			}

			public static partial class Tablet
			{
				public const int ScreenHeader = 21;
				public const int PageTrim = 24;
				public const int HeaderListName = 27;
				public const int ClassHeader = 36;
				public const int SectionHeader = 30;
				public const int AlgorithmText= 18;
				public const int ListDrug = 21;
				public const int ListRoute = 21;
				public const int ListDose = 21;
				public const int ListComments = 18;
				public const int ListFormula = 18;
				public const int ListAdministration = 18;
				public const int WebLinkText = 18;
				public const int AdditionalValueTrim = 16;
			}
		}

		public static class Preferences
		{
			/// <summary>
			/// The preference key string is the same as the constant's name.
			/// </summary>
			public const string BilirubinUnits = "BilirubinUnits";
		}

		public static partial class Application 
		{
			public const string Name = "PICU Calculator Lite";
			public const string ShortName = "";
			public const string Version = "Ver 6.0 (1st February 2017)";
			public const string AppID = "APP_ID_PLACEHOLDER";
			/// <summary>
			/// Const values are copied into the code that reads them when it compiles, so changing
			/// a switch means rebuilding whatever reads it.
			/// </summary>
			public const bool UseClassHeaders = false;
			public const bool ShowSectionHeaders = false;
			public const bool ShowHeaderButton = false;
			public const bool IsLiteVersion = true;
			public const string FullVersionUrl = "https://play.google.com/store/apps/details?id=com.jalvera.picucalculator&reviewId=0" ;
			public const bool ShowWeightSetting = false;
			public const bool ShowPDFSetting = false;
			public const bool ShowDrugLibrarySetting = false;
			public const string DefaultPDFSetting = "WebPage";
			public const int LastRefreshMonthsOverdue = 1;
			public const int MaxAgeYears = 16;
			/// <summary>
			/// This is a percentage, so 50.0 stands for half.
			/// </summary>
			public const double WeightTolerancePercentage = 50.0;
			public const bool ShowReview = false;
			public const string ReviewUrl = "";
		}
	}

}
