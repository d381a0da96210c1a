/*
 * Groups fixed layout widths and font sizes as compile-time constants in nested static classes.
 * Font sizes come in a phone set and a tablet set that use the same member names, so either set
 * can be read with the same name.
 */
namespace JALVERA.Droid
{
	public class Constants
	{
		/// <summary>
		/// The constructor does nothing. Every member is a const or a nested static class, reached
		/// through the type name rather than through an instance.
		/// </summary>
		public Constants ()
		{
		}

		public static class Dimensions
		{
			public const int TabletMinimumWidth = 550;
			public const int EditTextValueButtonWidth = 50;
			public const int EditTextValueButtonHeight = 24;
			/// <summary>
			/// Some tablet font sizes equal the phone size times this ratio, for example
			/// ListViewBodyTitle 24 × 1.5 = 36, but not all: EditTextValueTrim goes from 14 to 24.
			/// </summary>
			public const float TabletToPhoneRatio = 1.5f;
			public const int YearsWidthNormal = 40;
			public const int MonthsWidthNormal = 40;
			public const int DaysWidthNormal = 40;
			public const int PoundsWidthNormal = 40;
			public const int OuncesWidthNormal = 40;
			public const int KgsWidthNormal = 55;
			public const int SingleFigureWidthNormal = 25;
		}

		public static class FontSizes
		{
			public static class Phone
			{
				public const int ListViewBodyTitle = 24;
				public const int ListViewBodyText = 14;
				public const int ListViewDetailsTitle = 30;
				public const int ListViewDetailsText = 20;
				public const int ListViewDetailsDesc = 16;
				public const int PageTrim = 16;
				public const int EditTextValueEditText = 16;
				public const int EditTextValueTrim = 14;
				public const int LabelTrim = 14;
				public const int ListViewApgarText = 12;
			}

			/// <summary>
			/// Declares the same member names as Phone, each with a larger value.
			/// </summary>
			public static class Tablet
			{
				public const int ListViewBodyTitle = 36;
				public const int ListViewBodyText = 21;
				public const int ListViewDetailsTitle = 44;
				public const int ListViewDetailsText = 28;
				public const int ListViewDetailsDesc = 24;
				public const int PageTrim = 24;
				public const int EditTextValueEditText = 24;
				public const int EditTextValueTrim = 24;
				public const int LabelTrim = 20;
				public const int ListViewApgarText = 18;
			}
		}
	}
}
