/*
 * Builds the rows of a pinned list from the global calculation result in JALVERAApp.gblCalcResult.
 * PrepareItems flattens each class into a header item followed by one item per dosage, and
 * CreateClassHeaderView and CreateClassItemView inflate and style the Android view for one such
 * item. Item views find their dosage, algorithm and links by class and dosage id through the
 * static lookups at the end, which scan that same global result, so it must be filled before any
 * of these methods run. Most button clicks on an item view are not handled here but raised through
 * ViewEvent as pipe-delimited command strings. The algorithm icon and web link buttons act
 * directly instead: the icon copies a PDF asset out and opens it in a viewer, and each link opens
 * BrowserActivity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.XPath;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Java.Lang;
using Java.IO;

using jalvera.droidapp.common.adapters;
using jalvera.droidapp.local;
using JALVERA.Common;
using JALVERA.Common.BL;
using JALVERA.Droid.Helpers;
using JALVERA.Droid.Controls;
using JALVERA.Droid.Screens;

namespace jalvera.droidapp.common.helpers
{
  public class HelperPinnedClasses
  {
    /// <summary>
    /// Raised by item-view buttons with a MyEventArgs carrying a command string such as
    /// "INFO|classId|dosageId"; subscribers must attach before the views are clicked, because the
    /// handlers call Invoke directly.
    /// </summary>
    public event System.EventHandler<MyEventArgs> ViewEvent;

    public HelperPinnedClasses()
    {
    }

    /// <summary>
    /// Output order follows the global result, with each class row first and then its dosages.
    /// Class rows use type 1 with dosage id 0, and dosage rows use type 0 with both ids. For
    /// example, class 3 with dosages 7 and 8 gives (1,3,0), (0,3,7), (0,3,8).
    /// </summary>
    public static System.Collections.Generic.List<PinnedClassItem> PrepareItems()
    {
      PinnedClassItem pPinnedClassItem;

      System.Collections.Generic.List<PinnedClassItem> loPinnedClassItems = new System.Collections.Generic.List<PinnedClassItem>();
      foreach (ClassCalcDosage oClass in jalvera.droidapp.local.JALVERAApp.gblCalcResult.ClassCalcDosages)
      {
        pPinnedClassItem = new PinnedClassItem(1, oClass.ClassName, oClass.ID, 0);
        loPinnedClassItems.Add(pPinnedClassItem);
        foreach (CalcDosage oCalcDosage in oClass.CalcDosages)
        {
          pPinnedClassItem = new PinnedClassItem(0, oCalcDosage.Drug, oClass.ID, oCalcDosage.ID);
          loPinnedClassItems.Add(pPinnedClassItem);
        }
      }

      return loPinnedClassItems;
    }

    /// <summary>
    /// Inflates a class header row whose only content is the item's text, styled for phone or
    /// tablet.
    /// </summary>
    public Android.Views.View CreateClassHeaderView(
      Android.Content.Context myContext,
      Android.Graphics.Typeface myRobotoFont, 
      jalvera.droidapp.common.adapters.PinnedClassItem myPinnedClassItem)
    {
      Android.Views.LayoutInflater oLayoutInflater = (Android.Views.LayoutInflater)
        (myContext.GetSystemService(Context.LayoutInflaterService));
      Android.Views.View oView = oLayoutInflater.Inflate(Resource.Layout.inflatePinnedHeader, null);
      TextView txtHeader = oView.FindViewById<TextView>(Resource.Id.txtPinnednHeader);
      // clean header of any buttons that wont get used
      Button btnPinnedLeft = oView.FindViewById<Button>(Resource.Id.btnPinnedLeft);
      Button btnPinnedRight = oView.FindViewById<Button>(Resource.Id.btnPinnedRight);

      // claen columns
      btnPinnedLeft.Visibility = ViewStates.Gone;
      btnPinnedRight.Visibility = ViewStates.Gone;

      // Set header text
      txtHeader.Text = myPinnedClassItem.text;

      // The phone/tablet choice comes from the display metrics, and every size choice in this
      // class repeats the same test.
      if (!ScreenCalculations.IsTablet(myContext.Resources.DisplayMetrics))
      {
        txtHeader.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.ClassHeader);
      }
      else
      {
        txtHeader.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.ClassHeader);
      }
      txtHeader.SetTypeface(myRobotoFont, TypefaceStyle.Normal);

      return oView;
    }
    
    /// <summary>
    /// Builds one dosage row in a fixed order: look up the data, choose the layout, apply updated
    /// additional criteria, then fill the header, admin, footer, body and additional-value
    /// sections. The class and dosage ids must exist in the global result, because the lookups
    /// return null otherwise and the layout choice reads the dosage straight away.
    /// </summary>
    public Android.Views.View CreateClassItemView(
      int myPosition,
      Android.Content.Context myContext,
      Android.Graphics.Typeface myRobotoFont, 
      PinnedClassItem myPinnedClassItem,
      System.Collections.Generic.List<AdditionalCriteria> myAdditionalCriterias)
    {
      CalcDosage lpCalcDosage = new CalcDosage();
      AlgorithmClass lpAlgorithmClass = new AlgorithmClass();
      List<LinkClass> lpLinkClasses = new List<LinkClass>();

      lpCalcDosage = GetCalcDosage(myPinnedClassItem.ClassId, myPinnedClassItem.DosageId);
      lpAlgorithmClass = GetAlgorithm(myPinnedClassItem.ClassId);
      lpLinkClasses = GetWebLinks(myPinnedClassItem.ClassId);

      Android.Views.View loPinnedListItemView = null;
      //Set Drug/Dosage Info View Layout
      Android.Views.LayoutInflater oLayoutInflater = (Android.Views.LayoutInflater)
        (myContext.GetSystemService(Context.LayoutInflaterService));
      // The four tests cover every combination of the two flags, so exactly one layout is
      // inflated. For example, a header without a footer gives inflatePinnedHeaderNoFooter.
      if (lpCalcDosage.ContainsHeader && lpCalcDosage.ContainsFooter)
      {
        loPinnedListItemView = oLayoutInflater.Inflate(Resource.Layout.inflatePinnedHeaderFooter, null);
      }
      if (lpCalcDosage.ContainsHeader && !lpCalcDosage.ContainsFooter)
      {
        loPinnedListItemView = oLayoutInflater.Inflate(Resource.Layout.inflatePinnedHeaderNoFooter, null);
      }
      if (!lpCalcDosage.ContainsHeader && !lpCalcDosage.ContainsFooter)
      {
        loPinnedListItemView = oLayoutInflater.Inflate(Resource.Layout.inflatePinnedNoHeaderNoFooter, null);
      }
      if (!lpCalcDosage.ContainsHeader && lpCalcDosage.ContainsFooter)
      {
        loPinnedListItemView = oLayoutInflater.Inflate(Resource.Layout.inflatePinnedNoHeaderFooter, null);
      }

      // loop thru the additional criterias and replace calc dosage with NewCalcDosage
      if (myAdditionalCriterias != null)
      {
        if (myAdditionalCriterias.Count > 0)
        {
          // A criterion replaces the dosage when its DosageNumber matches and it has been updated.
          // It first gets the original header and footer flags, because the layout was already
          // chosen from them and the later sections must find matching views. This writes into the
          // caller's NewCalcDosage objects, and if several criteria match, the last one wins.
          foreach (AdditionalCriteria poAC in myAdditionalCriterias)
          {
            if (poAC.DosageNumber == lpCalcDosage.Number)
            {
              if (poAC.hasBeenUpdated == true)
              {
                poAC.NewCalcDosage.ContainsHeader = lpCalcDosage.ContainsHeader;
                poAC.NewCalcDosage.ContainsFooter = lpCalcDosage.ContainsFooter;

                lpCalcDosage = poAC.NewCalcDosage;

              }
            }
          }
        }
      }

      // Header views are looked up only when the dosage has a header, which matches the header
      // layouts inflated above.
      if (lpCalcDosage.ContainsHeader == true)
      {
        LinearLayout linHeaderInfo = loPinnedListItemView.FindViewById<LinearLayout>(Resource.Id.linHeaderInfo);
        TextView txtInformation = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtInformation);
        TextView txtType = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtType);

        // Only the exact, case-sensitive value "Y" shows the algorithm block; a missing algorithm
        // or any other value hides it.
        if (lpAlgorithmClass != null && lpAlgorithmClass.Show == "Y")
        {
          linHeaderInfo.Visibility = ViewStates.Visible;
          ImageView imgUserIcon = loPinnedListItemView.FindViewById<ImageView>(Resource.Id.imgUserIcon);
          imgUserIcon.SetImageResource(LocalHelper.GetAlgorithmIcon(lpAlgorithmClass, myContext.Resources.DisplayMetrics));

          // The handler captures this local and strips its prefix in place. After the first click
          // the prefix is gone, so later clicks do not strip it again.
          string fileName = lpAlgorithmClass.FileName;
          imgUserIcon.Click += (sender, e) =>
          {
            string lsFileLocation = "pdfs/";
            if (fileName.ToUpper().StartsWith("CONTENT/") == true)
            {
              // Removes the 8-character "CONTENT/" prefix, matched in any letter case. For
              // example, "content/sepsis.pdf" becomes "sepsis.pdf" and is then read from
              // "pdfs/sepsis.pdf".
              fileName = fileName.Substring(8, fileName.Length - 8);
            }
            string lsFilePath = string.Format("{0}{1}", lsFileLocation, fileName);
            System.IO.MemoryStream loStream = HelperAssets.GetAssetsStream(myContext, lsFilePath);

            // A missing or empty asset leads to the "Can not locate file" dialog instead of a file
            // write.
            if (loStream != null && loStream.Length > 0)
            {
              string lsOutputPath = string.Empty;
              try
              {
                Activity loActivity = myContext as Activity;
                HelperPermissions loPermissions = new HelperPermissions();
                bool lbPermission = loPermissions.RequestExternalStoragePermissionIfNecessary(loActivity, (int)PermissionRequest.StorageWrite);
                Java.IO.File file = Android.OS.Environment.ExternalStorageDirectory.AbsoluteFile;
                // The copy always goes to the same external-storage file name, and FileMode.Create
                // replaces any earlier copy on each click.
                lsOutputPath = string.Format("{0}/{1}",
                  file,
                  "PICU.pdf");


                System.IO.FileStream fs = new System.IO.FileStream(lsOutputPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // The position is rewound before the single full-length read, so the whole asset
                // is copied whatever the stream position was on return.
                loStream.Position = 0;
                byte[] b = new byte[loStream.Length];
                loStream.Read(b, 0, (int)loStream.Length);
                fs.Write(b, 0, b.Length);
                fs.Flush();
                fs.Close();

                Android.Net.Uri uri = Android.Net.Uri.FromFile(new Java.IO.File(lsOutputPath));
                // From API 22 (LollipopMr1) on, a content URI from FileProvider is used instead of
                // a file URI. Its authority, package name plus ".fileprovider", must match a
                // provider declared for the app.
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.LollipopMr1)
                {
                  uri = FileProvider.GetUriForFile(myContext, myContext.PackageName + ".fileprovider", new Java.IO.File(lsOutputPath));
                }

                Intent intent = new Intent(Intent.ActionView);
                // The grant flags let the PDF viewer that receives the intent open the content
                // URI.
                intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                intent.AddFlags(ActivityFlags.GrantWriteUriPermission);
                intent.SetDataAndType(uri, "application/pdf");
                myContext.StartActivity(intent);

              }
              catch (System.Exception ex)
              {
                // Any failure while writing the file or starting the viewer, including having no
                // app that handles application/pdf, ends up here. The path is still empty if the
                // failure happened before it was built.
                AlertDialog.Builder loBuilder = new AlertDialog.Builder(myContext);
                loBuilder
                  .SetTitle("Can not display PDF")
                  .SetMessage(string.Format("Locate PDF file :{0} ... can not be displayed.\n\n Error : {1}", lsOutputPath, ex.Message))
                  .SetPositiveButton(myContext.Resources.GetString(Resource.String.ok), (IDialogInterfaceOnClickListener)null)
                  .Show();
              }

            }
            else
            {
              AlertDialog.Builder loBuilder = new AlertDialog.Builder(myContext);
              loBuilder
                .SetTitle("Can not locate file")
                .SetMessage("Can not locate PDF file")
                .SetPositiveButton(myContext.Resources.GetString(Resource.String.ok), (IDialogInterfaceOnClickListener)null)
                .Show();
            }
            // end of event handler
          };
          // Literal "|nl|" markers in the algorithm text become line breaks.
          txtInformation.Text = lpAlgorithmClass.Text.Replace("|nl|", System.Environment.NewLine);
          if (!ScreenCalculations.IsTablet(myContext.Resources.DisplayMetrics))
          {
            txtInformation.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.AlgorithmText);
            txtType.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.SectionHeader);
          }
          else
          {
            txtInformation.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.AlgorithmText);
            txtType.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.SectionHeader);
          }
          txtInformation.SetTypeface(myRobotoFont, TypefaceStyle.Normal);
          txtType.SetTypeface(myRobotoFont, TypefaceStyle.Normal);

        }
        else
        {
          linHeaderInfo.Visibility = ViewStates.Gone;
        }

      }

      LinearLayout linAdminInfo = loPinnedListItemView.FindViewById<LinearLayout>(Resource.Id.linAdminInfo);
      TextView txtAdminInfo = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtAdminInfo);

      if (!ScreenCalculations.IsTablet(myContext.Resources.DisplayMetrics))
      {
        txtAdminInfo.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.SectionHeader);
      }
      else
      {
        txtAdminInfo.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.SectionHeader);
      }
      txtAdminInfo.SetTypeface(myRobotoFont, TypefaceStyle.Normal);

      // The admin info block is hidden whatever the dosage holds; only its label styling above
      // depends on the device.
      linAdminInfo.Visibility = ViewStates.Gone;

      if (lpCalcDosage.ContainsFooter == true)
      {
        // Add footer
        LinearLayout linFooter = loPinnedListItemView.FindViewById<LinearLayout>(Resource.Id.linFooter);
        LinearLayout linWebfooter = loPinnedListItemView.FindViewById<LinearLayout>(Resource.Id.linWeblinks);
        // The link area starts hidden and is shown below only when the class has at least one
        // link.
        linWebfooter.Visibility = ViewStates.Gone;
        LinearLayout linWeblinks = loPinnedListItemView.FindViewById<LinearLayout>(Resource.Id.linWeblinks2);
        TextView txtFooter = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtFooter);
        if (!ScreenCalculations.IsTablet(myContext.Resources.DisplayMetrics))
        {
          txtFooter.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.SectionHeader);
        }
        else
        {
          txtFooter.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.SectionHeader);
        }
        txtFooter.SetTypeface(myRobotoFont, TypefaceStyle.Normal);

        //load links
        if (lpLinkClasses != null && linWeblinks.ChildCount == 0)
        {
          if (lpLinkClasses.Count > 0)
            linWebfooter.Visibility = ViewStates.Visible;
          foreach (LinkClass myWebLink in lpLinkClasses)
          {


            Android.Views.View myview = new View(myContext);
            Android.Views.LayoutInflater oLayoutInflater2 = (Android.Views.LayoutInflater)
              (myContext.GetSystemService(Context.LayoutInflaterService));
            myview = oLayoutInflater2.Inflate(Resource.Layout.WebsitesLinks, null);
            var btnWebsiteLink = myview.FindViewById<Button>(Resource.Id.childButtonWebsiteLink);
            var txtWebsiteLink = myview.FindViewById<TextView>(Resource.Id.childWebsiteLinksText);
            txtWebsiteLink.Text = myWebLink.Text;
            if (!ScreenCalculations.IsTablet(myContext.Resources.DisplayMetrics))
            {
              txtWebsiteLink.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.WebLinkText);
            }
            else
            {
              txtWebsiteLink.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.WebLinkText);
              // On tablets the link button grows by half in both dimensions. For example, a
              // 40-pixel width becomes 60.
              btnWebsiteLink.LayoutParameters.Width = Convert.ToInt32(btnWebsiteLink.LayoutParameters.Width * 1.5);
              btnWebsiteLink.LayoutParameters.Height = Convert.ToInt32(btnWebsiteLink.LayoutParameters.Height * 1.5);
            }
            txtWebsiteLink.SetTypeface(myRobotoFont, TypefaceStyle.Normal);
            // Each button opens BrowserActivity for its own link. The extras include the content
            // of the pdflinks.xml asset, which stays empty when that asset cannot be read. The
            // extra keys must match the names BrowserActivity reads.
            btnWebsiteLink.Click += delegate (object sender, EventArgs e)
            {
              // The using block disposes only the managed Intent wrapper after StartActivity has
              // handed the intent to Android.
              using (Intent intent = new Intent(myContext, typeof(BrowserActivity)))
              {
                string lsXmlPath = string.Format("{0}{1}",
                "XML/",
                "pdflinks.xml");
                System.IO.Stream myXMLStream = HelperAssets.GetAssetsStream(myContext, lsXmlPath);
                string lsPDFLinks = System.String.Empty;
                if (myXMLStream != null)
                {
                  lsPDFLinks = HelperAssets.StreamToString(myXMLStream);
                }
                string lsScreenSettings = System.String.Empty;

                lsScreenSettings = "WebPage";

                intent.PutExtra("UrlFileName", myWebLink.Link);
                intent.PutExtra("UrlLocation", "External");
                intent.PutExtra("UrlTitle", "PICU Calculator Lite");
                intent.PutExtra("ApplicationName", "PICU Calculator Lite");
                intent.PutExtra("PDFTempFileName", "PICU.pdf");
                intent.PutExtra("PDFLinks", lsPDFLinks);
                intent.PutExtra("DefaultPDFSetting", lsScreenSettings);
                myContext.StartActivity(intent);
              }
            };

            linWeblinks.AddView(myview);
          }

        }

      }

      // These body views are looked up in every layout variant, so each of the four layouts must
      // contain them.
      TextView txtPinnedChildItemTitle = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtPinnedChildItemTitle);
      TextView txtPinnedChildItemRouteLabel = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtPinnedChildItemRouteLabel);
      TextView txtPinnedChildItemDose = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtPinnedChildItemDose);
      Button btnReference = loPinnedListItemView.FindViewById<Button>(Resource.Id.btnReference);

      TableLayout tblTips = loPinnedListItemView.FindViewById<TableLayout>(Resource.Id.tblTips);
      TableLayout tblInfo = loPinnedListItemView.FindViewById<TableLayout>(Resource.Id.tblInfo);
      TextView txtPinnedChildCommentInfo = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtPinnedChildCommentInfo);
      Button btnInfo = loPinnedListItemView.FindViewById<Button>(Resource.Id.btnInfo);
      TextView txtPinnedChildItemFormulaInfo = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtPinnedChildItemFormulaInfo);

      LinearLayout linExtraAdminInfo = loPinnedListItemView.FindViewById<LinearLayout>(Resource.Id.linExtraAdminInfo);
      TextView txtPinnedChildItemAdminInfo = loPinnedListItemView.FindViewById<TextView>(Resource.Id.txtPinnedChildItemAdminInfo);
      AdditionalValueControl AdditionalValueControl1 = loPinnedListItemView.FindViewById<AdditionalValueControl>(Resource.Id.AdditionalValueControl1);
      AdditionalValueControl AdditionalValueControl2 = loPinnedListItemView.FindViewById<AdditionalValueControl>(Resource.Id.AdditionalValueControl2);

      if (!ScreenCalculations.IsTablet(myContext.Resources.DisplayMetrics))
      {
        txtPinnedChildItemTitle.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.ListDrug);
        txtPinnedChildItemRouteLabel.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.ListRoute);
        txtPinnedChildItemDose.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.ListDose);
        txtPinnedChildCommentInfo.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.ListComments);
        txtPinnedChildItemFormulaInfo.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.ListFormula);
        txtPinnedChildItemAdminInfo.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.ListAdministration);
      }
      else
      {
        txtPinnedChildItemTitle.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.ListDrug);
        txtPinnedChildItemRouteLabel.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.ListRoute);
        txtPinnedChildItemDose.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.ListDose);
        // The route label is sized from btnInfo's width before btnInfo is enlarged further down.
        // For example, a 40-pixel button gives an 80-pixel label, and the button then becomes 60.
        txtPinnedChildItemRouteLabel.LayoutParameters.Width = Convert.ToInt32(btnInfo.LayoutParameters.Width * 2);
        txtPinnedChildCommentInfo.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.ListComments);
        txtPinnedChildItemFormulaInfo.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.ListFormula);
        txtPinnedChildItemAdminInfo.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.ListAdministration);
        btnReference.LayoutParameters.Width = Convert.ToInt32(btnReference.LayoutParameters.Width * 1.5);
        btnReference.LayoutParameters.Height = Convert.ToInt32(btnReference.LayoutParameters.Height * 1.5);
        btnInfo.LayoutParameters.Width = Convert.ToInt32(btnInfo.LayoutParameters.Width * 1.5);
        btnInfo.LayoutParameters.Height = Convert.ToInt32(btnInfo.LayoutParameters.Height * 1.5);
      }

      txtPinnedChildItemTitle.SetTypeface(myRobotoFont, TypefaceStyle.Bold);
      txtPinnedChildItemRouteLabel.SetTypeface(myRobotoFont, TypefaceStyle.Bold);
      txtPinnedChildItemDose.SetTypeface(myRobotoFont, TypefaceStyle.Bold);
      txtPinnedChildCommentInfo.SetTypeface(myRobotoFont, TypefaceStyle.Normal);
      txtPinnedChildItemFormulaInfo.SetTypeface(myRobotoFont, TypefaceStyle.Normal);
      txtPinnedChildItemAdminInfo.SetTypeface(myRobotoFont, TypefaceStyle.Normal);

      txtPinnedChildItemTitle.SetText(lpCalcDosage.Drug, Android.Widget.TextView.BufferType.Normal);
      txtPinnedChildItemRouteLabel.SetText(lpCalcDosage.Route, Android.Widget.TextView.BufferType.Normal);
      txtPinnedChildItemDose.SetText(lpCalcDosage.Dose, Android.Widget.TextView.BufferType.Normal);
      // A trailing space separates the dose text from the icon drawn at its right.
      if (lpCalcDosage.MaxFlag && lpCalcDosage.MaxIconShow == "Y")
      {
        txtPinnedChildItemDose.SetText(lpCalcDosage.Dose + " ", Android.Widget.TextView.BufferType.Normal);
        txtPinnedChildItemDose.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.MaxArrowUp_Check, 0);
      }
      // The minimum check runs after the maximum one, and setting compound drawables replaces all
      // four. So when both flags apply, the tick replaces the up arrow.
      if (lpCalcDosage.MinFlag)
      {
        if (lpCalcDosage.MinIconShow == "Y" || lpCalcDosage.MinIconShow == "F")
        {
          txtPinnedChildItemDose.SetText(lpCalcDosage.Dose + " ", Android.Widget.TextView.BufferType.Normal);
          txtPinnedChildItemDose.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.TickIcon, 0);
        }
      }
      // Any value other than the empty string, null included, shows the reference button.
      if (lpCalcDosage.ReferenceText != string.Empty)
      {
        btnReference.Visibility = ViewStates.Visible;
        btnReference.Click += delegate (object sender, EventArgs e)
        {
          // Produces, for example, "WEBSEARCH|3|7" for class 3 and dosage 7.
          MyEventArgs args = new MyEventArgs(true, string.Format("WEBSEARCH|{0}|{1}", myPinnedClassItem.ClassId, myPinnedClassItem.DosageId));
          ViewEvent.Invoke(this, args);
        };
      }
      else
      {
        btnReference.Visibility = ViewStates.Gone;
      }

      txtPinnedChildCommentInfo.SetText(lpCalcDosage.Comments, Android.Widget.TextView.BufferType.Normal);
      txtPinnedChildItemFormulaInfo.SetText(lpCalcDosage.Formula, Android.Widget.TextView.BufferType.Normal);
      // "Y" always shows the info button, while "D" shows it only when the maximum flag is set;
      // any other value hides it.
      if (lpCalcDosage.InfoShow == "Y" || (lpCalcDosage.InfoShow == "D" && lpCalcDosage.MaxFlag == true))
      {
        btnInfo.Visibility = ViewStates.Visible;
        btnInfo.Click += delegate (object sender, EventArgs e)
        {
         
          MyEventArgs args = new MyEventArgs(true, string.Format("INFO|{0}|{1}", myPinnedClassItem.ClassId, myPinnedClassItem.DosageId));
          ViewEvent.Invoke(this, args);
        };
      }
      else
      {
        btnInfo.Visibility = ViewStates.Gone;
      }

      // The info table is hidden only when comments and formula are both empty and the info button
      // was hidden just above, so this test must stay after that decision.
      if (lpCalcDosage.Comments == string.Empty && lpCalcDosage.Formula == string.Empty && btnInfo.Visibility == ViewStates.Gone)
      {
        tblInfo.Visibility = ViewStates.Gone;
      }

      txtPinnedChildItemAdminInfo.SetText(lpCalcDosage.Administration, Android.Widget.TextView.BufferType.Normal);
      if (lpCalcDosage.Administration == string.Empty)
      {
        linExtraAdminInfo.Visibility = ViewStates.Gone;
      }

      // The shown value and trim come from the additional criteria for slot 1 of this dosage
      // number, looked up by HelperDrugsFormulaCalculator.
      if (lpCalcDosage.HasAdditionalValue1 == "Y")
      {
        AdditionalValueControl1.Visibility = ViewStates.Visible;
        AdditionalValue loAdditionalValue = HelperDrugsFormulaCalculator.GetAdditionalValueFromArray(1, lpCalcDosage.Number, myAdditionalCriterias);
        AdditionalValueControl1.Trim = loAdditionalValue.Trim;
        AdditionalValueControl1.SetValue(loAdditionalValue.Value.ToString());

        TextView label1 = AdditionalValueControl1.FindViewById<TextView>(Resource.Id.txtvalue);
        Button btnNumber1 = AdditionalValueControl1.FindViewById<Button>(Resource.Id.btnNumber);
        if (!ScreenCalculations.IsTablet(myContext.Resources.DisplayMetrics))
        {
          label1.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.AdditionalValueTrim);
          btnNumber1.SetTextSize(ComplexUnitType.Sp, 11);
          btnNumber1.LayoutParameters.Width = ScreenCalculations.ConvertDpsToPixels(50, myContext.Resources.DisplayMetrics.Density);
          btnNumber1.LayoutParameters.Height = ScreenCalculations.ConvertDpsToPixels(24, myContext.Resources.DisplayMetrics.Density);
        }
        else
        {
          label1.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.AdditionalValueTrim);
          // On tablets the whole control doubles its width, and the number button gets fixed dp
          // sizes larger than on phones.
          AdditionalValueControl1.LayoutParameters.Width = Convert.ToInt32(AdditionalValueControl1.LayoutParameters.Width * 2);
          btnNumber1.SetTextSize(ComplexUnitType.Sp, 16);
          btnNumber1.LayoutParameters.Width = ScreenCalculations.ConvertDpsToPixels(75, myContext.Resources.DisplayMetrics.Density);
          btnNumber1.LayoutParameters.Height = ScreenCalculations.ConvertDpsToPixels(36, myContext.Resources.DisplayMetrics.Density);
        }
        label1.SetTypeface(myRobotoFont, TypefaceStyle.Normal);

        // The number is copied into a local so the click reports the dosage actually shown, which
        // may be the replacement from the criteria loop.
        int miCalcDosageNumber = lpCalcDosage.Number;
        btnNumber1.Click += delegate (object sender, EventArgs e)
        {
          // The fields are position, slot, class id, dosage id and dosage number. For example,
          // "AdditionalValue|4|1|3|7|12".
          MyEventArgs args = new MyEventArgs(true, string.Format("AdditionalValue|{0}|{1}|{2}|{3}|{4}", myPosition, 1, myPinnedClassItem.ClassId, myPinnedClassItem.DosageId, miCalcDosageNumber));
          ViewEvent.Invoke(this, args);
        };
      }
      else
      {
        AdditionalValueControl1.Visibility = ViewStates.Gone;
      }

      if (lpCalcDosage.HasAdditionalValue2 == "Y")
      {
        AdditionalValueControl2.Visibility = ViewStates.Visible;
        // Slot 2 repeats the slot 1 setup, with its handler attached before the sizing; the
        // reported slot number is 2.
        AdditionalValue loAdditionalValue = HelperDrugsFormulaCalculator.GetAdditionalValueFromArray(2, lpCalcDosage.Number, myAdditionalCriterias);
        AdditionalValueControl2.Trim = loAdditionalValue.Trim;
        AdditionalValueControl2.SetValue(loAdditionalValue.Value.ToString());

        Button btnNumber2 = AdditionalValueControl2.FindViewById<Button>(Resource.Id.btnNumber);
        TextView label2 = AdditionalValueControl2.FindViewById<TextView>(Resource.Id.txtvalue);
        int miCalcDosageNumber = lpCalcDosage.Number;
        btnNumber2.Click += delegate (object sender, EventArgs e)
        {
          MyEventArgs args = new MyEventArgs(true, string.Format("AdditionalValue|{0}|{1}|{2}|{3}|{4}", myPosition, 2, myPinnedClassItem.ClassId, myPinnedClassItem.DosageId, miCalcDosageNumber));
          ViewEvent.Invoke(this, args);
        };

        if (!ScreenCalculations.IsTablet(myContext.Resources.DisplayMetrics))
        {
          label2.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.AdditionalValueTrim);
          btnNumber2.SetTextSize(ComplexUnitType.Sp, 11);
          btnNumber2.LayoutParameters.Width = ScreenCalculations.ConvertDpsToPixels(50, myContext.Resources.DisplayMetrics.Density);
          btnNumber2.LayoutParameters.Height = ScreenCalculations.ConvertDpsToPixels(24, myContext.Resources.DisplayMetrics.Density);
        }
        else
        {
          label2.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.AdditionalValueTrim);
          btnNumber2.SetTextSize(ComplexUnitType.Sp, 16);
          AdditionalValueControl2.LayoutParameters.Width = Convert.ToInt32(AdditionalValueControl2.LayoutParameters.Width * 2);
          btnNumber2.LayoutParameters.Width = ScreenCalculations.ConvertDpsToPixels(75, myContext.Resources.DisplayMetrics.Density);
          btnNumber2.LayoutParameters.Height = ScreenCalculations.ConvertDpsToPixels(36, myContext.Resources.DisplayMetrics.Density);
        }
        label2.SetTypeface(myRobotoFont, TypefaceStyle.Normal);
      }
      else
      {
        AdditionalValueControl2.Visibility = ViewStates.Gone;
      }


      lpCalcDosage = null;
      lpAlgorithmClass = null;
      lpLinkClasses = null;

      return loPinnedListItemView;
    }


    /// <summary>
    /// Scans every class whose id matches and returns the first dosage with the given id, or null
    /// when none matches.
    /// </summary>
    public static JALVERA.Common.BL.CalcDosage GetCalcDosage(int piClassId, int piDosageId)
    {
      foreach (JALVERA.Common.BL.ClassCalcDosage oClass in jalvera.droidapp.local.JALVERAApp.gblCalcResult.ClassCalcDosages)
      {
        if (oClass.ID == piClassId)
        {
          foreach (CalcDosage oCalcDosage in oClass.CalcDosages)
          {
            if (oCalcDosage.ID == piDosageId)
            {
              return oCalcDosage;
            }
          }
        }
      }

      return null;
    }
    /// <summary>
    /// Returns the algorithm of the class with the given id, or null when there is no such class.
    /// </summary>
    private static JALVERA.Common.BL.AlgorithmClass GetAlgorithm(int piClassId)
    {

      foreach (JALVERA.Common.BL.ClassCalcDosage oClass in jalvera.droidapp.local.JALVERAApp.gblCalcResult.ClassCalcDosages)
      {
        // Only the first class with a matching id is used; a later class with the same id is never
        // reached.
        if (oClass.ID != piClassId) continue;
        return oClass.Algorithm;
      }

      return null;
    }
    /// <summary>
    /// Like GetAlgorithm, this returns the links of the class with the given id, or null.
    /// </summary>
    private static System.Collections.Generic.List<JALVERA.Common.BL.LinkClass> GetWebLinks(int piClassId)
    {

      foreach (JALVERA.Common.BL.ClassCalcDosage oClass in jalvera.droidapp.local.JALVERAApp.gblCalcResult.ClassCalcDosages)
      {
        if (oClass.ID != piClassId) continue;
        // The returned list is the class's own list, and CreateClassItemView reads it to build the
        // link buttons.
        return oClass.LinkClasses;
      }

      return null;
    }


  }
}
