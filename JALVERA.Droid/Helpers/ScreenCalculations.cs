using System;
using System.IO;

using Android.App;
using Android.Content.PM;
using Android.Util;
using Android.Views;

using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;

namespace JALVERA.Droid.Helpers
{
    /// <summary>
    /// Screen measures shared by the screens: phone or tablet, orientation, density and the sizes
    /// of dialogs.
    /// </summary>
    public static class ScreenCalculations
    {
        /// <summary>
        /// A device counts as a tablet when its shorter side is at least
        /// Constants.Dimensions.TabletMinimumWidth dp.
        /// </summary>
        public static bool IsTablet(this DisplayMetrics pobjDisplayMetrics)
        {
            int liShortSide = Math.Min(pobjDisplayMetrics.WidthPixels, pobjDisplayMetrics.HeightPixels);
            return ConvertPixelsToDp(liShortSide, pobjDisplayMetrics.Density) >= Constants.Dimensions.TabletMinimumWidth;
        }

        public static ScreenOrientation GetScreenOrientation(Activity pobjActivity)
        {
            DisplayMetrics myMetrics = pobjActivity.Resources.DisplayMetrics;
            return myMetrics.WidthPixels > myMetrics.HeightPixels ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
        }

        /// <summary>
        /// The density as a whole factor (1 on mdpi, 2 on xhdpi, 3 on xxhdpi); the graphs scale
        /// their paddings and strokes by it.
        /// </summary>
        public static int GetScreenRatio(DisplayMetrics pobjDisplayMetrics)
        {
            return (int)Math.Round(pobjDisplayMetrics.Density);
        }

        public static int ConvertPixelsToDp(int piPixels, float pfDensity)
        {
            return (int)(piPixels / pfDensity);
        }

        public static int ConvertDpsToPixels(float pfDps, float pfDensity)
        {
            return (int)(pfDps * pfDensity + 0.5f);
        }

        /// <summary>
        /// Sizes a dialog from assets XML/dialogsize.xml, found by device ("Phone" or "Tablet"),
        /// orientation and the dialog's name. A dialog not listed keeps its own size.
        /// </summary>
        public static void SetDialogFragmentDimensions(Activity pobjActivity, Android.App.Dialog pobjDialog, string psDialogName)
        {
            Stream myStream = HelperAssets.GetAssetsStream(pobjActivity, "XML/dialogsize.xml");
            if (myStream == null || pobjDialog == null)
            {
                return;
            }

            DisplayMetrics myMetrics = pobjActivity.Resources.DisplayMetrics;
            string lsDevice = IsTablet(myMetrics) ? "Tablet" : "Phone";
            JALVERA.Common.BL.Dialog mySize = DialogSizeManager.GetDialog(DialogSizeManager.PopulateDialogSize(myStream), lsDevice, GetScreenOrientation(pobjActivity).ToString(), psDialogName);
            if (mySize == null)
            {
                return;
            }

            int liWidth = mySize.UseMaxWidth ? ViewGroup.LayoutParams.MatchParent : ConvertDpsToPixels(mySize.Width, myMetrics.Density);
            int liHeight = mySize.UseMaxHeight ? ViewGroup.LayoutParams.MatchParent : ConvertDpsToPixels(mySize.Height, myMetrics.Density);
            pobjDialog.Window.SetLayout(liWidth, liHeight);
        }
    }
}
