#pragma warning disable 1591

namespace jalvera.droidapp {
	
	
	/// <summary>
	///  Main Resource Class used in Android Activities. Contains Resource IDs for accessing resources within code
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::JALVERA.Droid.Resource.Attribute.menuIconHelp = 2130771971;
			global::JALVERA.Droid.Resource.Attribute.menuIconRefresh = 2130771969;
			global::JALVERA.Droid.Resource.Attribute.menuIconReset = 2130771970;
			global::JALVERA.Droid.Resource.Attribute.menuIconSettings = 2130771972;
			global::JALVERA.Droid.Resource.Attribute.typeface = 2130771968;
			global::JALVERA.Droid.Resource.Color.buttonborder = 2131034150;
			global::JALVERA.Droid.Resource.Color.buttongradientend = 2131034149;
			global::JALVERA.Droid.Resource.Color.buttongradientstart = 2131034148;
			global::JALVERA.Droid.Resource.Color.buttontext = 2131034151;
			global::JALVERA.Droid.Resource.Color.class_details_algorithm_headerbackground = 2131034129;
			global::JALVERA.Droid.Resource.Color.class_details_algorithmicon_headerbackground = 2131034128;
			global::JALVERA.Droid.Resource.Color.class_details_classname = 2131034124;
			global::JALVERA.Droid.Resource.Color.class_details_classnametext = 2131034125;
			global::JALVERA.Droid.Resource.Color.class_details_drugs_headerbackground = 2131034131;
			global::JALVERA.Droid.Resource.Color.class_details_drugsicon_headerbackground = 2131034130;
			global::JALVERA.Droid.Resource.Color.class_details_weblinksicon_headerbackground = 2131034127;
			global::JALVERA.Droid.Resource.Color.class_details_webreferences_headerbackground = 2131034126;
			global::JALVERA.Droid.Resource.Color.error_background_border = 2131034145;
			global::JALVERA.Droid.Resource.Color.error_background_text = 2131034144;
			global::JALVERA.Droid.Resource.Color.gradient_end = 2131034146;
			global::JALVERA.Droid.Resource.Color.gradient_start = 2131034147;
			global::JALVERA.Droid.Resource.Color.hideabletextcolor = 2131034152;
			global::JALVERA.Droid.Resource.Color.listviewbodyheader = 2131034122;
			global::JALVERA.Droid.Resource.Color.listviewbodytext = 2131034123;
			global::JALVERA.Droid.Resource.Color.pagebackground = 2131034114;
			global::JALVERA.Droid.Resource.Color.pageforeground = 2131034115;
			global::JALVERA.Droid.Resource.Color.pagehighlighttext = 2131034140;
			global::JALVERA.Droid.Resource.Color.pagehighlighttrim = 2131034139;
			global::JALVERA.Droid.Resource.Color.pagetextlighttrim = 2131034138;
			global::JALVERA.Droid.Resource.Color.pagetexttrim = 2131034137;
			global::JALVERA.Droid.Resource.Color.resultadministration = 2131034134;
			global::JALVERA.Droid.Resource.Color.resulttext = 2131034132;
			global::JALVERA.Droid.Resource.Color.resulttextbackground = 2131034135;
			global::JALVERA.Droid.Resource.Color.resulttextdimmed = 2131034133;
			global::JALVERA.Droid.Resource.Color.resulttexthighlight = 2131034136;
			global::JALVERA.Droid.Resource.Color.rowalternative = 2131034142;
			global::JALVERA.Droid.Resource.Color.rownormal = 2131034141;
			global::JALVERA.Droid.Resource.Color.rowselected = 2131034143;
			global::JALVERA.Droid.Resource.Color.side_navigation_active_background = 2131034117;
			global::JALVERA.Droid.Resource.Color.side_navigation_background = 2131034116;
			global::JALVERA.Droid.Resource.Color.side_navigation_item_text_active_color = 2131034121;
			global::JALVERA.Droid.Resource.Color.side_navigation_item_text_color = 2131034120;
			global::JALVERA.Droid.Resource.Color.side_navigation_list_divider_color = 2131034119;
			global::JALVERA.Droid.Resource.Color.side_navigation_outside_background = 2131034118;
			global::JALVERA.Droid.Resource.Color.textdisabled = 2131034113;
			global::JALVERA.Droid.Resource.Color.transparent = 2131034112;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_Height = 2131099657;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_PDF_Height = 2131099661;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_PDF_Tablet_Height = 2131099665;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_PDF_Tablet_Width = 2131099664;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_PDF_Width = 2131099660;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_Weight_Height = 2131099659;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_Weight_Tablet_Height = 2131099663;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_Weight_Tablet_Width = 2131099662;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_Weight_Width = 2131099658;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_Width = 2131099656;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_YesNo_Height = 2131099667;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_YesNo_Tablet_Height = 2131099669;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_YesNo_Tablet_Width = 2131099668;
			global::JALVERA.Droid.Resource.Dimension.paediatric_Emergencies_Checkbox_YesNo_Width = 2131099666;
			global::JALVERA.Droid.Resource.Dimension.side_navigation_item_image_height = 2131099651;
			global::JALVERA.Droid.Resource.Dimension.side_navigation_item_image_padding = 2131099653;
			global::JALVERA.Droid.Resource.Dimension.side_navigation_item_image_width = 2131099652;
			global::JALVERA.Droid.Resource.Dimension.side_navigation_item_padding_leftright = 2131099650;
			global::JALVERA.Droid.Resource.Dimension.side_navigation_item_padding_topbottom = 2131099649;
			global::JALVERA.Droid.Resource.Dimension.side_navigation_item_text_padding_left = 2131099655;
			global::JALVERA.Droid.Resource.Dimension.side_navigation_item_text_size = 2131099654;
			global::JALVERA.Droid.Resource.Dimension.side_navigation_width = 2131099648;
			global::JALVERA.Droid.Resource.Drawable.actionbarbackarrow = 2130837504;
			global::JALVERA.Droid.Resource.Drawable.actionbarmenu = 2130837505;
			global::JALVERA.Droid.Resource.Drawable.additionalvaluebackground = 2130837506;
			global::JALVERA.Droid.Resource.Drawable.bilirubin_mg_dl = 2130837608;
			global::JALVERA.Droid.Resource.Drawable.bilirubin_umol = 2130837609;
			global::JALVERA.Droid.Resource.Drawable.bilirubinrangeuk = 2130837508;
			global::JALVERA.Droid.Resource.Drawable.bilirubinrangeus = 2130837509;
			global::JALVERA.Droid.Resource.Drawable.blank = 2130837510;
			global::JALVERA.Droid.Resource.Drawable.buttonroundedcorners = 2130837512;
			global::JALVERA.Droid.Resource.Drawable.calc = 2130837513;
			global::JALVERA.Droid.Resource.Drawable.calcdate = 2130837514;
			global::JALVERA.Droid.Resource.Drawable.chk35wks38wksselector = 2130837515;
			global::JALVERA.Droid.Resource.Drawable.chk35wks_38wksoff = 2130837516;
			global::JALVERA.Droid.Resource.Drawable.chk35wks_38wkson = 2130837517;
			global::JALVERA.Droid.Resource.Drawable.chk38wksorgreateroff = 2130837518;
			global::JALVERA.Droid.Resource.Drawable.chk38wksorgreateron = 2130837519;
			global::JALVERA.Droid.Resource.Drawable.chk38wksorgreaterselector = 2130837520;
			global::JALVERA.Droid.Resource.Drawable.chkantrimoff = 2130837521;
			global::JALVERA.Droid.Resource.Drawable.chkantrimon = 2130837522;
			global::JALVERA.Droid.Resource.Drawable.chkantrimselector = 2130837523;
			global::JALVERA.Droid.Resource.Drawable.chkaplsoff = 2130837524;
			global::JALVERA.Droid.Resource.Drawable.chkaplson = 2130837525;
			global::JALVERA.Droid.Resource.Drawable.chkaplsselector = 2130837526;
			global::JALVERA.Droid.Resource.Drawable.chkdefaultoff = 2130837527;
			global::JALVERA.Droid.Resource.Drawable.chkdefaulton = 2130837528;
			global::JALVERA.Droid.Resource.Drawable.chkdefaultselector = 2130837529;
			global::JALVERA.Droid.Resource.Drawable.chkinternalappoff = 2130837530;
			global::JALVERA.Droid.Resource.Drawable.chkinternalappon = 2130837531;
			global::JALVERA.Droid.Resource.Drawable.chkinternalappselector = 2130837532;
			global::JALVERA.Droid.Resource.Drawable.chkwebpageoff = 2130837533;
			global::JALVERA.Droid.Resource.Drawable.chkwebpageon = 2130837534;
			global::JALVERA.Droid.Resource.Drawable.chkwebpageselector = 2130837535;
			global::JALVERA.Droid.Resource.Drawable.chkwhooff = 2130837536;
			global::JALVERA.Droid.Resource.Drawable.chkwhoon = 2130837537;
			global::JALVERA.Droid.Resource.Drawable.chkwhoselector = 2130837538;
			global::JALVERA.Droid.Resource.Drawable.close = 2130837539;
			global::JALVERA.Droid.Resource.Drawable.edittext_states = 2130837542;
			global::JALVERA.Droid.Resource.Drawable.edittextbackground = 2130837543;
			global::JALVERA.Droid.Resource.Drawable.edittextinput = 2130837544;
			global::JALVERA.Droid.Resource.Drawable.empty_contributor = 2130837545;
			global::JALVERA.Droid.Resource.Drawable.empty_otherapp = 2130837546;
			global::JALVERA.Droid.Resource.Drawable.empty_podcast = 2130837547;
			global::JALVERA.Droid.Resource.Drawable.empty_socialmedia = 2130837548;
			global::JALVERA.Droid.Resource.Drawable.empty_support = 2130837549;
			global::JALVERA.Droid.Resource.Drawable.error = 2130837550;
			global::JALVERA.Droid.Resource.Drawable.errorbackground = 2130837551;
			global::JALVERA.Droid.Resource.Drawable.errorwhite = 2130837552;
			global::JALVERA.Droid.Resource.Drawable.header = 2130837554;
			global::JALVERA.Droid.Resource.Drawable.hideablecheckboxitem = 2130837555;
			global::JALVERA.Droid.Resource.Drawable.ic_ab_back_holo_light_am = 2130837556;
			global::JALVERA.Droid.Resource.Drawable.ic_action_help_holo_light = 2130837557;
			global::JALVERA.Droid.Resource.Drawable.ic_action_info_holo_light = 2130837558;
			global::JALVERA.Droid.Resource.Drawable.ic_action_overflow = 2130837559;
			global::JALVERA.Droid.Resource.Drawable.ic_action_refresh_holo_light = 2130837560;
			global::JALVERA.Droid.Resource.Drawable.ic_action_undo_holo_light = 2130837561;
			global::JALVERA.Droid.Resource.Drawable.ic_drawer_holo_light = 2130837562;
			global::JALVERA.Droid.Resource.Drawable.icon = 2130837569;
			global::JALVERA.Droid.Resource.Drawable.info = 2130837570;
			global::JALVERA.Droid.Resource.Drawable.infobutton = 2130837571;
			global::JALVERA.Droid.Resource.Drawable.ipadcheckbox = 2130837572;
			global::JALVERA.Droid.Resource.Drawable.ipadcheckboxblank = 2130837573;
			global::JALVERA.Droid.Resource.Drawable.listbox160x40 = 2130837574;
			global::JALVERA.Droid.Resource.Drawable.listbox50x24 = 2130837576;
			global::JALVERA.Droid.Resource.Drawable.loadingdata = 2130837577;
			global::JALVERA.Droid.Resource.Drawable.moreinfo = 2130837578;
			global::JALVERA.Droid.Resource.Drawable.new_indicator = 2130837579;
			global::JALVERA.Droid.Resource.Drawable.podcastrssfeeds = 2130837580;
			global::JALVERA.Droid.Resource.Drawable.podcastview = 2130837581;
			global::JALVERA.Droid.Resource.Drawable.rightarrow = 2130837582;
			global::JALVERA.Droid.Resource.Drawable.rowalternativeselector = 2130837583;
			global::JALVERA.Droid.Resource.Drawable.rownormalselector = 2130837584;
			global::JALVERA.Droid.Resource.Drawable.shapelistitem = 2130837585;
			global::JALVERA.Droid.Resource.Drawable.shapelistitemheader = 2130837586;
			global::JALVERA.Droid.Resource.Drawable.shapepage = 2130837587;
			global::JALVERA.Droid.Resource.Drawable.shapeweblink = 2130837588;
			global::JALVERA.Droid.Resource.Drawable.side_navigation_shadow = 2130837589;
			global::JALVERA.Droid.Resource.Drawable.splash = 2130837590;
			global::JALVERA.Droid.Resource.Drawable.tab_menu_contributor_unselected = 2130837591;
			global::JALVERA.Droid.Resource.Drawable.tab_menu_home_unselected = 2130837592;
			global::JALVERA.Droid.Resource.Drawable.tab_menu_otherapp_unselected = 2130837593;
			global::JALVERA.Droid.Resource.Drawable.tab_menu_podcast_unselected = 2130837594;
			global::JALVERA.Droid.Resource.Drawable.tab_menu_settings_unselected = 2130837595;
			global::JALVERA.Droid.Resource.Drawable.tab_menu_socialmedia_unselected = 2130837596;
			global::JALVERA.Droid.Resource.Drawable.tab_menu_support_unselected = 2130837597;
			global::JALVERA.Droid.Resource.Drawable.thickblueline = 2130837598;
			global::JALVERA.Droid.Resource.Drawable.thinblueline = 2130837599;
			global::JALVERA.Droid.Resource.Drawable.view = 2130837601;
			global::JALVERA.Droid.Resource.Drawable.viewappstore = 2130837602;
			global::JALVERA.Droid.Resource.Drawable.viewingoogleplay = 2130837603;
			global::JALVERA.Droid.Resource.Drawable.viewinitunes = 2130837604;
			global::JALVERA.Droid.Resource.Drawable.websearch = 2130837605;
			global::JALVERA.Droid.Resource.Drawable.weightreference = 2130837622;
			global::JALVERA.Droid.Resource.Id.BlankPageTitle = 2130968601;
			global::JALVERA.Droid.Resource.Id.BtnAccept = 2130968630;
			global::JALVERA.Droid.Resource.Id.BtnClose = 2130968632;
			global::JALVERA.Droid.Resource.Id.ClassHeaderListView = 2130968702;
			global::JALVERA.Droid.Resource.Id.ContributorImageView = 2130968618;
			global::JALVERA.Droid.Resource.Id.ContributorList = 2130968624;
			global::JALVERA.Droid.Resource.Id.DT_Button_CalcAge = 2130968703;
			global::JALVERA.Droid.Resource.Id.DT_Button_SelectAge = 2130968704;
			global::JALVERA.Droid.Resource.Id.DT_Button_SelectGestation = 2130968705;
			global::JALVERA.Droid.Resource.Id.DT_Button_Units = 2130968706;
			global::JALVERA.Droid.Resource.Id.DT_Edit_Bilirubin = 2130968707;
			global::JALVERA.Droid.Resource.Id.DT_ImageButton_Graph = 2130968708;
			global::JALVERA.Droid.Resource.Id.DT_Image_BilirubinRange = 2130968709;
			global::JALVERA.Droid.Resource.Id.DT_Label_ActionLabel = 2130968710;
			global::JALVERA.Droid.Resource.Id.DT_Label_ActionResult = 2130968711;
			global::JALVERA.Droid.Resource.Id.DT_Label_AgeLabel = 2130968712;
			global::JALVERA.Droid.Resource.Id.DT_Label_BilirubinLabel = 2130968713;
			global::JALVERA.Droid.Resource.Id.DT_Label_GestationLabel = 2130968714;
			global::JALVERA.Droid.Resource.Id.DT_MENU_SettingsGoScreen = 2130968717;
			global::JALVERA.Droid.Resource.Id.DescriptionTextView = 2130968621;
			global::JALVERA.Droid.Resource.Id.DisclaimerWebView = 2130968629;
			global::JALVERA.Droid.Resource.Id.EditTextDays = 2130968718;
			global::JALVERA.Droid.Resource.Id.EditTextFluidOunces = 2130968719;
			global::JALVERA.Droid.Resource.Id.EditTextKgs = 2130968720;
			global::JALVERA.Droid.Resource.Id.EditTextMilliLitres = 2130968721;
			global::JALVERA.Droid.Resource.Id.EditTextNumBilirubin = 2130968657;
			global::JALVERA.Droid.Resource.Id.EditTextOunces = 2130968722;
			global::JALVERA.Droid.Resource.Id.EditTextPounds = 2130968723;
			global::JALVERA.Droid.Resource.Id.EditTextWks = 2130968724;
			global::JALVERA.Droid.Resource.Id.EmptyImage = 2130968626;
			global::JALVERA.Droid.Resource.Id.EmptyMessage = 2130968627;
			global::JALVERA.Droid.Resource.Id.EmptyPanel = 2130968625;
			global::JALVERA.Droid.Resource.Id.GraphPhototherapy = 2130968631;
			global::JALVERA.Droid.Resource.Id.ListView = 2130968602;
			global::JALVERA.Droid.Resource.Id.LoadingPanel = 2130968604;
			global::JALVERA.Droid.Resource.Id.MoreInfoButton = 2130968622;
			global::JALVERA.Droid.Resource.Id.NameTextView = 2130968619;
			global::JALVERA.Droid.Resource.Id.NumPageTitle = 2130968597;
			global::JALVERA.Droid.Resource.Id.OtherAppImageView = 2130968667;
			global::JALVERA.Droid.Resource.Id.OtherAppList = 2130968670;
			global::JALVERA.Droid.Resource.Id.PodcastImageView = 2130968675;
			global::JALVERA.Droid.Resource.Id.PodcastList = 2130968678;
			global::JALVERA.Droid.Resource.Id.PodcastRSSFeedsButton = 2130968677;
			global::JALVERA.Droid.Resource.Id.PodcastViewButton = 2130968676;
			global::JALVERA.Droid.Resource.Id.Progress = 2130968605;
			global::JALVERA.Droid.Resource.Id.SocialMediaImageView = 2130968679;
			global::JALVERA.Droid.Resource.Id.SocialMediaList = 2130968680;
			global::JALVERA.Droid.Resource.Id.SupportImageView = 2130968682;
			global::JALVERA.Droid.Resource.Id.SupportList = 2130968683;
			global::JALVERA.Droid.Resource.Id.SupportWebView = 2130968681;
			global::JALVERA.Droid.Resource.Id.TextViewActualAge = 2130968729;
			global::JALVERA.Droid.Resource.Id.TextViewActualAgeValue = 2130968730;
			global::JALVERA.Droid.Resource.Id.TextViewCorrectedAge = 2130968731;
			global::JALVERA.Droid.Resource.Id.TextViewCorrectedAgeValue = 2130968732;
			global::JALVERA.Droid.Resource.Id.TextViewResultScore = 2130968733;
			global::JALVERA.Droid.Resource.Id.TitleTextView = 2130968620;
			global::JALVERA.Droid.Resource.Id.ViewInGooglePlayButton = 2130968668;
			global::JALVERA.Droid.Resource.Id.ViewInITunesButton = 2130968669;
			global::JALVERA.Droid.Resource.Id.action_bar_title = 2130968594;
			global::JALVERA.Droid.Resource.Id.actionbaritemicon = 2130968592;
			global::JALVERA.Droid.Resource.Id.actionbaritemtext = 2130968593;
			global::JALVERA.Droid.Resource.Id.basedatetrim = 2130968739;
			global::JALVERA.Droid.Resource.Id.browser = 2130968603;
			global::JALVERA.Droid.Resource.Id.btnAgePicker = 2130968653;
			global::JALVERA.Droid.Resource.Id.btnCalcAge = 2130968654;
			global::JALVERA.Droid.Resource.Id.btnDOBDate = 2130968608;
			global::JALVERA.Droid.Resource.Id.btnDOBTime = 2130968609;
			global::JALVERA.Droid.Resource.Id.btnLock = 2130968742;
			global::JALVERA.Droid.Resource.Id.btnRiskInfo = 2130968748;
			global::JALVERA.Droid.Resource.Id.btnTestDate = 2130968611;
			global::JALVERA.Droid.Resource.Id.btnTestTime = 2130968612;
			global::JALVERA.Droid.Resource.Id.btnUnits = 2130968659;
			global::JALVERA.Droid.Resource.Id.btncalc = 2130968749;
			global::JALVERA.Droid.Resource.Id.btndatebase = 2130968750;
			global::JALVERA.Droid.Resource.Id.btndateofbirth = 2130968751;
			global::JALVERA.Droid.Resource.Id.btnvalue = 2130968596;
			global::JALVERA.Droid.Resource.Id.chk35wks38wks = 2130968755;
			global::JALVERA.Droid.Resource.Id.chk38wksgreater = 2130968756;
			global::JALVERA.Droid.Resource.Id.chkAPLS = 2130968685;
			global::JALVERA.Droid.Resource.Id.chkAntrim = 2130968639;
			global::JALVERA.Droid.Resource.Id.chkDefault = 2130968636;
			global::JALVERA.Droid.Resource.Id.chkInternalApp = 2130968674;
			global::JALVERA.Droid.Resource.Id.chkRiskNo = 2130968763;
			global::JALVERA.Droid.Resource.Id.chkRiskYes = 2130968764;
			global::JALVERA.Droid.Resource.Id.chkSytezo = 2130968765;
			global::JALVERA.Droid.Resource.Id.chkWHO = 2130968687;
			global::JALVERA.Droid.Resource.Id.chkWebPage = 2130968672;
			global::JALVERA.Droid.Resource.Id.chkfuildounces = 2130968767;
			global::JALVERA.Droid.Resource.Id.chkkgs = 2130968768;
			global::JALVERA.Droid.Resource.Id.chklbsozs = 2130968769;
			global::JALVERA.Droid.Resource.Id.chkmillilitres = 2130968770;
			global::JALVERA.Droid.Resource.Id.colourtrim = 2130968771;
			global::JALVERA.Droid.Resource.Id.dateofbirthtrim = 2130968772;
			global::JALVERA.Droid.Resource.Id.daytrim = 2130968773;
			global::JALVERA.Droid.Resource.Id.edittextvalue = 2130968640;
			global::JALVERA.Droid.Resource.Id.esttrim = 2130968780;
			global::JALVERA.Droid.Resource.Id.gestationalagetrim = 2130968797;
			global::JALVERA.Droid.Resource.Id.imgBilirubinRange = 2130968655;
			global::JALVERA.Droid.Resource.Id.imgBtnGraph = 2130968665;
			global::JALVERA.Droid.Resource.Id.kgstrim = 2130968800;
			global::JALVERA.Droid.Resource.Id.lblListItemWholeItem = 2130968801;
			global::JALVERA.Droid.Resource.Id.lbstrim = 2130968802;
			global::JALVERA.Droid.Resource.Id.listitemtext = 2130968616;
			global::JALVERA.Droid.Resource.Id.menuhelpapgarscore = 2130968820;
			global::JALVERA.Droid.Resource.Id.menuhelpfeedingrequirement = 2130968821;
			global::JALVERA.Droid.Resource.Id.menuhelpgestationalage = 2130968822;
			global::JALVERA.Droid.Resource.Id.menuhelpphototherapycalculator = 2130968823;
			global::JALVERA.Droid.Resource.Id.menuhelppostnal = 2130968824;
			global::JALVERA.Droid.Resource.Id.menuhelpvolumeconvertor = 2130968825;
			global::JALVERA.Droid.Resource.Id.menuhelpweightconvertor = 2130968826;
			global::JALVERA.Droid.Resource.Id.menurefreshcontributordata = 2130968689;
			global::JALVERA.Droid.Resource.Id.menurefreshotherappsdata = 2130968693;
			global::JALVERA.Droid.Resource.Id.menurefreshpodcastsdata = 2130968694;
			global::JALVERA.Droid.Resource.Id.menurefreshsocialmediadata = 2130968695;
			global::JALVERA.Droid.Resource.Id.menurefreshsupportdata = 2130968696;
			global::JALVERA.Droid.Resource.Id.menuresetapgarscore = 2130968827;
			global::JALVERA.Droid.Resource.Id.menuresetfeedingrequirement = 2130968828;
			global::JALVERA.Droid.Resource.Id.menuresetgestationalage = 2130968829;
			global::JALVERA.Droid.Resource.Id.menuresetphototherapycalculator = 2130968830;
			global::JALVERA.Droid.Resource.Id.menuresetvolumeconvertor = 2130968831;
			global::JALVERA.Droid.Resource.Id.menuresetweightconvertor = 2130968832;
			global::JALVERA.Droid.Resource.Id.millilitrestrim = 2130968833;
			global::JALVERA.Droid.Resource.Id.numberPickerDays = 2130968666;
			global::JALVERA.Droid.Resource.Id.numberPickerHrs = 2130968598;
			global::JALVERA.Droid.Resource.Id.numberPickerWeeks = 2130968688;
			global::JALVERA.Droid.Resource.Id.pulsetrim = 2130968838;
			global::JALVERA.Droid.Resource.Id.reflextrim = 2130968839;
			global::JALVERA.Droid.Resource.Id.respirationtrim = 2130968840;
			global::JALVERA.Droid.Resource.Id.rightarrow = 2130968623;
			global::JALVERA.Droid.Resource.Id.roboto_black = 2130968586;
			global::JALVERA.Droid.Resource.Id.roboto_black_italic = 2130968587;
			global::JALVERA.Droid.Resource.Id.roboto_bold = 2130968584;
			global::JALVERA.Droid.Resource.Id.roboto_bold_italic = 2130968585;
			global::JALVERA.Droid.Resource.Id.roboto_condensed = 2130968588;
			global::JALVERA.Droid.Resource.Id.roboto_condensed_bold = 2130968590;
			global::JALVERA.Droid.Resource.Id.roboto_condensed_bold_italic = 2130968591;
			global::JALVERA.Droid.Resource.Id.roboto_condensed_italic = 2130968589;
			global::JALVERA.Droid.Resource.Id.roboto_italic = 2130968581;
			global::JALVERA.Droid.Resource.Id.roboto_light = 2130968578;
			global::JALVERA.Droid.Resource.Id.roboto_light_italic = 2130968579;
			global::JALVERA.Droid.Resource.Id.roboto_medium = 2130968582;
			global::JALVERA.Droid.Resource.Id.roboto_medium_italic = 2130968583;
			global::JALVERA.Droid.Resource.Id.roboto_regular = 2130968580;
			global::JALVERA.Droid.Resource.Id.roboto_thin = 2130968576;
			global::JALVERA.Droid.Resource.Id.roboto_thin_italic = 2130968577;
			global::JALVERA.Droid.Resource.Id.scroller = 2130968617;
			global::JALVERA.Droid.Resource.Id.spinnercolour = 2130968841;
			global::JALVERA.Droid.Resource.Id.spinnerpulse = 2130968842;
			global::JALVERA.Droid.Resource.Id.spinnerreflex = 2130968843;
			global::JALVERA.Droid.Resource.Id.spinnerrespiration = 2130968844;
			global::JALVERA.Droid.Resource.Id.spinnertone = 2130968845;
			global::JALVERA.Droid.Resource.Id.text1 = 2130968628;
			global::JALVERA.Droid.Resource.Id.tonetrim = 2130968848;
			global::JALVERA.Droid.Resource.Id.trim = 2130968595;
			global::JALVERA.Droid.Resource.Id.trimAPLS = 2130968684;
			global::JALVERA.Droid.Resource.Id.trimAntrim = 2130968638;
			global::JALVERA.Droid.Resource.Id.trimDefault = 2130968635;
			global::JALVERA.Droid.Resource.Id.trimDescription = 2130968633;
			global::JALVERA.Droid.Resource.Id.trimInternalApp = 2130968673;
			global::JALVERA.Droid.Resource.Id.trimPDFViewerDescription = 2130968637;
			global::JALVERA.Droid.Resource.Id.trimSytezo = 2130968849;
			global::JALVERA.Droid.Resource.Id.trimWHO = 2130968686;
			global::JALVERA.Droid.Resource.Id.trimWebPage = 2130968671;
			global::JALVERA.Droid.Resource.Id.trimWebPageDescription = 2130968634;
			global::JALVERA.Droid.Resource.Id.tvAge = 2130968614;
			global::JALVERA.Droid.Resource.Id.tvAgeTrim = 2130968613;
			global::JALVERA.Droid.Resource.Id.tvBilirubinTrim = 2130968656;
			global::JALVERA.Droid.Resource.Id.tvDateOfBirth = 2130968607;
			global::JALVERA.Droid.Resource.Id.tvDateOfTest = 2130968610;
			global::JALVERA.Droid.Resource.Id.tvGestationTrim = 2130968660;
			global::JALVERA.Droid.Resource.Id.tvPageTitle = 2130968606;
			global::JALVERA.Droid.Resource.Id.tvProgress = 2130968850;
			global::JALVERA.Droid.Resource.Id.tvRequiresPhototherapy = 2130968851;
			global::JALVERA.Droid.Resource.Id.tvRequiresPhototherapyTrim = 2130968852;
			global::JALVERA.Droid.Resource.Id.tvRisk = 2130968853;
			global::JALVERA.Droid.Resource.Id.tvRiskFactorsTrim = 2130968854;
			global::JALVERA.Droid.Resource.Id.tvRiskTrim = 2130968855;
			global::JALVERA.Droid.Resource.Id.tvWarningMessage = 2130968615;
			global::JALVERA.Droid.Resource.Id.tvedittextvalue = 2130968599;
			global::JALVERA.Droid.Resource.Id.tvmaxvaluenote = 2130968600;
			global::JALVERA.Droid.Resource.Layout.actionbaritem = 2130903040;
			global::JALVERA.Droid.Resource.Layout.actionbartitle = 2130903041;
			global::JALVERA.Droid.Resource.Layout.additionalvaluecontrol = 2130903042;
			global::JALVERA.Droid.Resource.Layout.additionalvaluedialog = 2130903043;
			global::JALVERA.Droid.Resource.Layout.apgarscore = 2130903077;
			global::JALVERA.Droid.Resource.Layout.blankdialog = 2130903044;
			global::JALVERA.Droid.Resource.Layout.browsermain = 2130903045;
			global::JALVERA.Droid.Resource.Layout.calculateage = 2130903046;
			global::JALVERA.Droid.Resource.Layout.checkboxlistitem = 2130903047;
			global::JALVERA.Droid.Resource.Layout.ClassHeaderListItemView = 2130903071;
			global::JALVERA.Droid.Resource.Layout.ClassHeaderView = 2130903072;
			global::JALVERA.Droid.Resource.Layout.contributordetailsscreen = 2130903048;
			global::JALVERA.Droid.Resource.Layout.contributorlistitem = 2130903049;
			global::JALVERA.Droid.Resource.Layout.contributorscreen = 2130903050;
			global::JALVERA.Droid.Resource.Layout.customlistitem = 2130903051;
			global::JALVERA.Droid.Resource.Layout.disclaimerscreen = 2130903052;
			global::JALVERA.Droid.Resource.Layout.DisplayGraph = 2130903053;
			global::JALVERA.Droid.Resource.Layout.druglibrarysettings = 2130903054;
			global::JALVERA.Droid.Resource.Layout.DT_Home_Thin = 2130903073;
			global::JALVERA.Droid.Resource.Layout.edittextintegercontrol = 2130903055;
			global::JALVERA.Droid.Resource.Layout.feedingrequirement = 2130903078;
			global::JALVERA.Droid.Resource.Layout.gestationalage = 2130903079;
			global::JALVERA.Droid.Resource.Layout.numberpickerdialog = 2130903058;
			global::JALVERA.Droid.Resource.Layout.otherapplistitem = 2130903059;
			global::JALVERA.Droid.Resource.Layout.otherappscreen = 2130903060;
			global::JALVERA.Droid.Resource.Layout.pdfsettings = 2130903061;
			global::JALVERA.Droid.Resource.Layout.phototherapycalculator = 2130903085;
			global::JALVERA.Droid.Resource.Layout.podcastlistitem = 2130903062;
			global::JALVERA.Droid.Resource.Layout.podcastscreen = 2130903063;
			global::JALVERA.Droid.Resource.Layout.socialmedialistitem = 2130903064;
			global::JALVERA.Droid.Resource.Layout.socialmediascreen = 2130903065;
			global::JALVERA.Droid.Resource.Layout.supportdetailsscreen = 2130903066;
			global::JALVERA.Droid.Resource.Layout.supportlistitem = 2130903067;
			global::JALVERA.Droid.Resource.Layout.supportscreen = 2130903068;
			global::JALVERA.Droid.Resource.Layout.volumeconvertor = 2130903087;
			global::JALVERA.Droid.Resource.Layout.weightconvertor = 2130903088;
			global::JALVERA.Droid.Resource.Layout.weightsettings = 2130903069;
			global::JALVERA.Droid.Resource.Layout.wkdaypickerdialog = 2130903070;
			global::JALVERA.Droid.Resource.Menu.main_menu_apgarscore = 2131296266;
			global::JALVERA.Droid.Resource.Menu.main_menu_blank = 2131296256;
			global::JALVERA.Droid.Resource.Menu.main_menu_contributor = 2131296257;
			global::JALVERA.Droid.Resource.Menu.main_menu_feedingrequirement = 2131296267;
			global::JALVERA.Droid.Resource.Menu.main_menu_gestationalage = 2131296268;
			global::JALVERA.Droid.Resource.Menu.main_menu_otherapps = 2131296259;
			global::JALVERA.Droid.Resource.Menu.main_menu_phototherapycalculator = 2131296269;
			global::JALVERA.Droid.Resource.Menu.main_menu_podcasts = 2131296260;
			global::JALVERA.Droid.Resource.Menu.main_menu_postnatal_home = 2131296270;
			global::JALVERA.Droid.Resource.Menu.main_menu_socialmedia = 2131296261;
			global::JALVERA.Droid.Resource.Menu.main_menu_support = 2131296262;
			global::JALVERA.Droid.Resource.Menu.main_menu_volumeconvertor = 2131296271;
			global::JALVERA.Droid.Resource.Menu.main_menu_weightconvertor = 2131296272;
			global::JALVERA.Droid.Resource.String.dialog_cancel = 2131165206;
			global::JALVERA.Droid.Resource.String.dialog_gotoref = 2131165209;
			global::JALVERA.Droid.Resource.String.dialog_no = 2131165208;
			global::JALVERA.Droid.Resource.String.dialog_ok = 2131165205;
			global::JALVERA.Droid.Resource.String.dialog_portal = 2131165262;
			global::JALVERA.Droid.Resource.String.dialog_yes = 2131165207;
			global::JALVERA.Droid.Resource.String.drawer_close = 2131165211;
			global::JALVERA.Droid.Resource.String.drawer_open = 2131165210;
			global::JALVERA.Droid.Resource.String.drug_preparation_method_title = 2131165213;
			global::JALVERA.Droid.Resource.String.fullversion_message = 2131165191;
			global::JALVERA.Droid.Resource.String.fullversion_neutral = 2131165193;
			global::JALVERA.Droid.Resource.String.fullversion_positive = 2131165192;
			global::JALVERA.Droid.Resource.String.fullversion_title = 2131165190;
			global::JALVERA.Droid.Resource.String.gestational_age_dialog_title = 2131165214;
			global::JALVERA.Droid.Resource.String.invalid_no_internet = 2131165220;
			global::JALVERA.Droid.Resource.String.invalid_url_alert_message = 2131165218;
			global::JALVERA.Droid.Resource.String.invalid_url_alert_title = 2131165217;
			global::JALVERA.Droid.Resource.String.library_name = 2131165184;
			global::JALVERA.Droid.Resource.String.menu_option_home = 2131165199;
			global::JALVERA.Droid.Resource.String.menu_option_info = 2131165202;
			global::JALVERA.Droid.Resource.String.menu_option_otherapps = 2131165201;
			global::JALVERA.Droid.Resource.String.menu_option_recommendedpodcasts = 2131165204;
			global::JALVERA.Droid.Resource.String.menu_option_socialmedia = 2131165203;
			global::JALVERA.Droid.Resource.String.menu_option_support = 2131165200;
			global::JALVERA.Droid.Resource.String.menu_refresh = 2131165212;
			global::JALVERA.Droid.Resource.String.number_dialog_title = 2131165223;
			global::JALVERA.Droid.Resource.String.reviewapp_message = 2131165186;
			global::JALVERA.Droid.Resource.String.reviewapp_negative = 2131165189;
			global::JALVERA.Droid.Resource.String.reviewapp_neutral = 2131165188;
			global::JALVERA.Droid.Resource.String.reviewapp_positive = 2131165187;
			global::JALVERA.Droid.Resource.String.reviewapp_title = 2131165185;
			global::JALVERA.Droid.Resource.String.select_age_dialog_title = 2131165216;
			global::JALVERA.Droid.Resource.String.settings_dialog_title = 2131165215;
			global::JALVERA.Droid.Resource.String.socialnetwork_message = 2131165195;
			global::JALVERA.Droid.Resource.String.socialnetwork_negative = 2131165198;
			global::JALVERA.Droid.Resource.String.socialnetwork_neutral = 2131165197;
			global::JALVERA.Droid.Resource.String.socialnetwork_positive = 2131165196;
			global::JALVERA.Droid.Resource.String.socialnetwork_title = 2131165194;
			global::JALVERA.Droid.Resource.String.title_loading = 2131165219;
			global::JALVERA.Droid.Resource.Style.CustomTheme = 2131230720;
			global::JALVERA.Droid.Resource.Style.CustomTheme_Dialog = 2131230722;
			global::JALVERA.Droid.Resource.Style.CustomTheme_DialogFull = 2131230723;
			global::JALVERA.Droid.Resource.Style.Theme_ActionBarHome = 2131230724;
			global::JALVERA.Droid.Resource.Style.Theme_Splash = 2131230721;
			global::JALVERA.Droid.Resource.Styleable.AppTheme = global::jalvera.droidapp.Resource.Styleable.AppTheme;
			global::JALVERA.Droid.Resource.Styleable.AppTheme_menuIconHelp = 2;
			global::JALVERA.Droid.Resource.Styleable.AppTheme_menuIconRefresh = 0;
			global::JALVERA.Droid.Resource.Styleable.AppTheme_menuIconReset = 1;
			global::JALVERA.Droid.Resource.Styleable.AppTheme_menuIconSettings = 3;
			global::JALVERA.Droid.Resource.Styleable.RobotoTextView = global::jalvera.droidapp.Resource.Styleable.RobotoTextView;
			global::JALVERA.Droid.Resource.Styleable.RobotoTextView_typeface = 0;
		}
		
		public class Attribute {
			
			public const int menuIconHelp = 2130771971;
			
			public const int menuIconRefresh = 2130771969;
			
			public const int menuIconReset = 2130771970;
			
			public const int menuIconSettings = 2130771972;
			
			public const int typeface = 2130771968;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			public const int BackgroundColor = 2131034153;
			
			public const int black = 2131034154;
			
			public const int buttonborder = 2131034150;
			
			public const int buttongradientend = 2131034149;
			
			public const int buttongradientstart = 2131034148;
			
			public const int buttontext = 2131034151;
			
			public const int class_details_algorithm_headerbackground = 2131034129;
			
			public const int class_details_algorithmicon_headerbackground = 2131034128;
			
			public const int class_details_classname = 2131034124;
			
			public const int class_details_classnametext = 2131034125;
			
			public const int class_details_drugs_headerbackground = 2131034131;
			
			public const int class_details_drugsicon_headerbackground = 2131034130;
			
			public const int class_details_weblinksicon_headerbackground = 2131034127;
			
			public const int class_details_webreferences_headerbackground = 2131034126;
			
			public const int error_background_border = 2131034145;
			
			public const int error_background_text = 2131034144;
			
			public const int gradient_end = 2131034146;
			
			public const int gradient_start = 2131034147;
			
			public const int hideabletextcolor = 2131034152;
			
			public const int listviewbodyheader = 2131034122;
			
			public const int listviewbodytext = 2131034123;
			
			public const int pagebackground = 2131034114;
			
			public const int pageforeground = 2131034115;
			
			public const int pagehighlighttext = 2131034140;
			
			public const int pagehighlighttrim = 2131034139;
			
			public const int pagetextlighttrim = 2131034138;
			
			public const int pagetexttrim = 2131034137;
			
			public const int resultadministration = 2131034134;
			
			public const int resulttext = 2131034132;
			
			public const int resulttextbackground = 2131034135;
			
			public const int resulttextdimmed = 2131034133;
			
			public const int resulttexthighlight = 2131034136;
			
			public const int rowalternative = 2131034142;
			
			public const int rownormal = 2131034141;
			
			public const int rowselected = 2131034143;
			
			public const int side_navigation_active_background = 2131034117;
			
			public const int side_navigation_background = 2131034116;
			
			public const int side_navigation_item_text_active_color = 2131034121;
			
			public const int side_navigation_item_text_color = 2131034120;
			
			public const int side_navigation_list_divider_color = 2131034119;
			
			public const int side_navigation_outside_background = 2131034118;
			
			public const int textdisabled = 2131034113;
			
			public const int transparent = 2131034112;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			public const int paediatric_Emergencies_Checkbox_Height = 2131099657;
			
			public const int paediatric_Emergencies_Checkbox_PDF_Height = 2131099661;
			
			public const int paediatric_Emergencies_Checkbox_PDF_Tablet_Height = 2131099665;
			
			public const int paediatric_Emergencies_Checkbox_PDF_Tablet_Width = 2131099664;
			
			public const int paediatric_Emergencies_Checkbox_PDF_Width = 2131099660;
			
			public const int paediatric_Emergencies_Checkbox_Weight_Height = 2131099659;
			
			public const int paediatric_Emergencies_Checkbox_Weight_Tablet_Height = 2131099663;
			
			public const int paediatric_Emergencies_Checkbox_Weight_Tablet_Width = 2131099662;
			
			public const int paediatric_Emergencies_Checkbox_Weight_Width = 2131099658;
			
			public const int paediatric_Emergencies_Checkbox_Width = 2131099656;
			
			public const int paediatric_Emergencies_Checkbox_YesNo_Height = 2131099667;
			
			public const int paediatric_Emergencies_Checkbox_YesNo_Tablet_Height = 2131099669;
			
			public const int paediatric_Emergencies_Checkbox_YesNo_Tablet_Width = 2131099668;
			
			public const int paediatric_Emergencies_Checkbox_YesNo_Width = 2131099666;
			
			public const int side_navigation_item_image_height = 2131099651;
			
			public const int side_navigation_item_image_padding = 2131099653;
			
			public const int side_navigation_item_image_width = 2131099652;
			
			public const int side_navigation_item_padding_leftright = 2131099650;
			
			public const int side_navigation_item_padding_topbottom = 2131099649;
			
			public const int side_navigation_item_text_padding_left = 2131099655;
			
			public const int side_navigation_item_text_size = 2131099654;
			
			public const int side_navigation_width = 2131099648;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			public const int MaxArrowUp_Check = 2130837606;
			
			public const int TickIcon = 2130837607;
			
			public const int actionbarbackarrow = 2130837504;
			
			public const int actionbarmenu = 2130837505;
			
			public const int additionalvaluebackground = 2130837506;
			
			public const int background_selector = 2130837507;
			
			public const int bilirubin_mg_dl = 2130837608;
			
			public const int bilirubin_umol = 2130837609;
			
			public const int bilirubinrangeuk = 2130837508;
			
			public const int bilirubinrangeus = 2130837509;
			
			public const int blank = 2130837510;
			
			public const int btnnext = 2130837511;
			
			public const int buttonroundedcorners = 2130837512;
			
			public const int calc = 2130837513;
			
			public const int calcdate = 2130837514;
			
			public const int chk35wks38wksselector = 2130837515;
			
			public const int chk35wks_38wksoff = 2130837516;
			
			public const int chk35wks_38wkson = 2130837517;
			
			public const int chk38wksorgreateroff = 2130837518;
			
			public const int chk38wksorgreateron = 2130837519;
			
			public const int chk38wksorgreaterselector = 2130837520;
			
			public const int chkantrimoff = 2130837521;
			
			public const int chkantrimon = 2130837522;
			
			public const int chkantrimselector = 2130837523;
			
			public const int chkaplsoff = 2130837524;
			
			public const int chkaplson = 2130837525;
			
			public const int chkaplsselector = 2130837526;
			
			public const int chkdefaultoff = 2130837527;
			
			public const int chkdefaulton = 2130837528;
			
			public const int chkdefaultselector = 2130837529;
			
			public const int chkinternalappoff = 2130837530;
			
			public const int chkinternalappon = 2130837531;
			
			public const int chkinternalappselector = 2130837532;
			
			public const int chkwebpageoff = 2130837533;
			
			public const int chkwebpageon = 2130837534;
			
			public const int chkwebpageselector = 2130837535;
			
			public const int chkwhooff = 2130837536;
			
			public const int chkwhoon = 2130837537;
			
			public const int chkwhoselector = 2130837538;
			
			public const int close = 2130837539;
			
			public const int drawer_shadow = 2130837610;
			
			public const int drawer_shadow_dark = 2130837540;
			
			public const int drawer_shadow_light = 2130837541;
			
			public const int edittext_states = 2130837542;
			
			public const int edittextbackground = 2130837543;
			
			public const int edittextinput = 2130837544;
			
			public const int empty_contributor = 2130837545;
			
			public const int empty_otherapp = 2130837546;
			
			public const int empty_podcast = 2130837547;
			
			public const int empty_socialmedia = 2130837548;
			
			public const int empty_support = 2130837549;
			
			public const int error = 2130837550;
			
			public const int errorbackground = 2130837551;
			
			public const int errorwhite = 2130837552;
			
			public const int graph = 2130837553;
			
			public const int header = 2130837554;
			
			public const int hideablecheckboxitem = 2130837555;
			
			public const int ic_ab_back_holo_light_am = 2130837556;
			
			public const int ic_action_help_holo_light = 2130837557;
			
			public const int ic_action_info_holo_light = 2130837558;
			
			public const int ic_action_menu_help = 2130837611;
			
			public const int ic_action_menu_home = 2130837612;
			
			public const int ic_action_menu_info = 2130837613;
			
			public const int ic_action_menu_my_apps = 2130837614;
			
			public const int ic_action_menu_social_media = 2130837615;
			
			public const int ic_action_overflow = 2130837559;
			
			public const int ic_action_refresh_holo_light = 2130837560;
			
			public const int ic_action_undo_holo_light = 2130837561;
			
			public const int ic_drawer_holo_light = 2130837562;
			
			public const int ic_menu_camera_holo_dark = 2130837563;
			
			public const int ic_menu_camera_holo_light = 2130837564;
			
			public const int ic_menu_drawer = 2130837616;
			
			public const int ic_menu_go_gear = 2130837617;
			
			public const int ic_menu_help_holo_light = 2130837618;
			
			public const int ic_menu_home = 2130837619;
			
			public const int ic_menu_person = 2130837620;
			
			public const int ic_menu_share_holo_dark = 2130837565;
			
			public const int ic_menu_share_holo_light = 2130837566;
			
			public const int ic_menu_toggle_holo_dark = 2130837567;
			
			public const int ic_menu_toggle_holo_light = 2130837568;
			
			public const int icon = 2130837569;
			
			public const int info = 2130837570;
			
			public const int infobutton = 2130837571;
			
			public const int ipadcheckbox = 2130837572;
			
			public const int ipadcheckboxblank = 2130837573;
			
			public const int listbox160x40 = 2130837574;
			
			public const int listbox240 = 2130837575;
			
			public const int listbox50x24 = 2130837576;
			
			public const int loadingdata = 2130837577;
			
			public const int menu_side_nav = 2130837621;
			
			public const int moreinfo = 2130837578;
			
			public const int new_indicator = 2130837579;
			
			public const int podcastrssfeeds = 2130837580;
			
			public const int podcastview = 2130837581;
			
			public const int rightarrow = 2130837582;
			
			public const int rowalternativeselector = 2130837583;
			
			public const int rownormalselector = 2130837584;
			
			public const int shapelistitem = 2130837585;
			
			public const int shapelistitemheader = 2130837586;
			
			public const int shapepage = 2130837587;
			
			public const int shapeweblink = 2130837588;
			
			public const int side_navigation_shadow = 2130837589;
			
			public const int splash = 2130837590;
			
			public const int tab_menu_contributor_unselected = 2130837591;
			
			public const int tab_menu_home_unselected = 2130837592;
			
			public const int tab_menu_otherapp_unselected = 2130837593;
			
			public const int tab_menu_podcast_unselected = 2130837594;
			
			public const int tab_menu_settings_unselected = 2130837595;
			
			public const int tab_menu_socialmedia_unselected = 2130837596;
			
			public const int tab_menu_support_unselected = 2130837597;
			
			public const int thickblueline = 2130837598;
			
			public const int thinblueline = 2130837599;
			
			public const int units = 2130837600;
			
			public const int view = 2130837601;
			
			public const int viewappstore = 2130837602;
			
			public const int viewingoogleplay = 2130837603;
			
			public const int viewinitunes = 2130837604;
			
			public const int websearch = 2130837605;
			
			public const int weightreference = 2130837622;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			public const int AdditionalValueControl1 = 2130968700;
			
			public const int AdditionalValueControl2 = 2130968701;
			
			public const int BlankPageTitle = 2130968601;
			
			public const int BtnAccept = 2130968630;
			
			public const int BtnClose = 2130968632;
			
			public const int ClassHeaderListView = 2130968702;
			
			public const int ContributorImageView = 2130968618;
			
			public const int ContributorList = 2130968624;
			
			public const int DT_Button_CalcAge = 2130968703;
			
			public const int DT_Button_SelectAge = 2130968704;
			
			public const int DT_Button_SelectGestation = 2130968705;
			
			public const int DT_Button_Units = 2130968706;
			
			public const int DT_Edit_Bilirubin = 2130968707;
			
			public const int DT_ImageButton_Graph = 2130968708;
			
			public const int DT_Image_BilirubinRange = 2130968709;
			
			public const int DT_Label_ActionLabel = 2130968710;
			
			public const int DT_Label_ActionResult = 2130968711;
			
			public const int DT_Label_AgeLabel = 2130968712;
			
			public const int DT_Label_BilirubinLabel = 2130968713;
			
			public const int DT_Label_GestationLabel = 2130968714;
			
			public const int DT_MENU_ClearValues = 2130968715;
			
			public const int DT_MENU_HelpInfo = 2130968716;
			
			public const int DT_MENU_SettingsGoScreen = 2130968717;
			
			public const int DescriptionTextView = 2130968621;
			
			public const int DisclaimerWebView = 2130968629;
			
			public const int EditTextDays = 2130968718;
			
			public const int EditTextFluidOunces = 2130968719;
			
			public const int EditTextKgs = 2130968720;
			
			public const int EditTextMilliLitres = 2130968721;
			
			public const int EditTextNumBilirubin = 2130968657;
			
			public const int EditTextOunces = 2130968722;
			
			public const int EditTextPounds = 2130968723;
			
			public const int EditTextWks = 2130968724;
			
			public const int EmptyImage = 2130968626;
			
			public const int EmptyMessage = 2130968627;
			
			public const int EmptyPanel = 2130968625;
			
			public const int GraphPhototherapy = 2130968631;
			
			public const int HomeBtn = 2130968652;
			
			public const int HomeButton = 2130968725;
			
			public const int HomeScreenPopupItemPDFSettings = 2130968726;
			
			public const int HomeScreenPopupItemSearchDrugLibrary = 2130968727;
			
			public const int HomeScreenPopupItemWeightSettings = 2130968728;
			
			public const int LayoutImgBtnGraph = 2130968664;
			
			public const int ListDialogButton = 2130968661;
			
			public const int ListView = 2130968602;
			
			public const int LoadingPanel = 2130968604;
			
			public const int MoreInfoButton = 2130968622;
			
			public const int NameTextView = 2130968619;
			
			public const int NumPageTitle = 2130968597;
			
			public const int OtherAppImageView = 2130968667;
			
			public const int OtherAppList = 2130968670;
			
			public const int PodcastImageView = 2130968675;
			
			public const int PodcastList = 2130968678;
			
			public const int PodcastRSSFeedsButton = 2130968677;
			
			public const int PodcastViewButton = 2130968676;
			
			public const int Progress = 2130968605;
			
			public const int SocialMediaImageView = 2130968679;
			
			public const int SocialMediaList = 2130968680;
			
			public const int SupportImageView = 2130968682;
			
			public const int SupportList = 2130968683;
			
			public const int SupportWebView = 2130968681;
			
			public const int TextViewActualAge = 2130968729;
			
			public const int TextViewActualAgeValue = 2130968730;
			
			public const int TextViewCorrectedAge = 2130968731;
			
			public const int TextViewCorrectedAgeValue = 2130968732;
			
			public const int TextViewResultScore = 2130968733;
			
			public const int TitleTextView = 2130968620;
			
			public const int ViewInGooglePlayButton = 2130968668;
			
			public const int ViewInITunesButton = 2130968669;
			
			public const int __DOBEditText = 2130968734;
			
			public const int action_bar_title = 2130968594;
			
			public const int action_drug_settings = 2130968735;
			
			public const int action_pdf_settings = 2130968736;
			
			public const int action_settings = 2130968737;
			
			public const int actionbaritemicon = 2130968592;
			
			public const int actionbaritemtext = 2130968593;
			
			public const int ageInputTrim = 2130968738;
			
			public const int basedatetrim = 2130968739;
			
			public const int browser = 2130968603;
			
			public const int btnAgePicker = 2130968653;
			
			public const int btnCalcAge = 2130968654;
			
			public const int btnDOBDate = 2130968608;
			
			public const int btnDOBTime = 2130968609;
			
			public const int btnDateOfBirth = 2130968740;
			
			public const int btnInfo = 2130968741;
			
			public const int btnLock = 2130968742;
			
			public const int btnNext = 2130968743;
			
			public const int btnNumber = 2130968744;
			
			public const int btnPinnedLeft = 2130968745;
			
			public const int btnPinnedRight = 2130968746;
			
			public const int btnReference = 2130968747;
			
			public const int btnRiskInfo = 2130968748;
			
			public const int btnTestDate = 2130968611;
			
			public const int btnTestTime = 2130968612;
			
			public const int btnUnits = 2130968659;
			
			public const int btncalc = 2130968749;
			
			public const int btndatebase = 2130968750;
			
			public const int btndateofbirth = 2130968751;
			
			public const int btnvalue = 2130968596;
			
			public const int calcResultsListView = 2130968752;
			
			public const int childButtonWebsiteLink = 2130968753;
			
			public const int childWebsiteLinksText = 2130968754;
			
			public const int chk35wks38wks = 2130968755;
			
			public const int chk38wksgreater = 2130968756;
			
			public const int chkAPLS = 2130968685;
			
			public const int chkAntrim = 2130968639;
			
			public const int chkDOB = 2130968757;
			
			public const int chkDefault = 2130968636;
			
			public const int chkEst = 2130968758;
			
			public const int chkFemale = 2130968759;
			
			public const int chkInternalApp = 2130968674;
			
			public const int chkKgs = 2130968760;
			
			public const int chkLbs = 2130968761;
			
			public const int chkMale = 2130968762;
			
			public const int chkRiskNo = 2130968763;
			
			public const int chkRiskYes = 2130968764;
			
			public const int chkSytezo = 2130968765;
			
			public const int chkWHO = 2130968687;
			
			public const int chkWebPage = 2130968672;
			
			public const int chkYMD = 2130968766;
			
			public const int chkfuildounces = 2130968767;
			
			public const int chkkgs = 2130968768;
			
			public const int chklbsozs = 2130968769;
			
			public const int chkmillilitres = 2130968770;
			
			public const int colourtrim = 2130968771;
			
			public const int dateofbirthtrim = 2130968772;
			
			public const int daytrim = 2130968773;
			
			public const int drawer_layout = 2130968641;
			
			public const int druglibrarysettings_frame = 2130968650;
			
			public const int editTextDays = 2130968774;
			
			public const int editTextKgs = 2130968775;
			
			public const int editTextMonths = 2130968776;
			
			public const int editTextOunces = 2130968777;
			
			public const int editTextPounds = 2130968778;
			
			public const int editTextYears = 2130968779;
			
			public const int edittextvalue = 2130968640;
			
			public const int esttrim = 2130968780;
			
			public const int framlayout_apgarscore = 2130968781;
			
			public const int framlayout_druglibrary_settings = 2130968782;
			
			public const int framlayout_feedingrequirement = 2130968783;
			
			public const int framlayout_gestationalage = 2130968784;
			
			public const int framlayout_namesoncalculator = 2130968785;
			
			public const int framlayout_one = 2130968786;
			
			public const int framlayout_otherapps = 2130968787;
			
			public const int framlayout_pdf_settings = 2130968788;
			
			public const int framlayout_phototherapyaap = 2130968789;
			
			public const int framlayout_phototherapynice = 2130968790;
			
			public const int framlayout_recommendedpodcasts = 2130968791;
			
			public const int framlayout_settings = 2130968792;
			
			public const int framlayout_socialmedia = 2130968793;
			
			public const int framlayout_support = 2130968794;
			
			public const int framlayout_volumeconvertor = 2130968795;
			
			public const int framlayout_weightconvertor = 2130968796;
			
			public const int gestationalagetrim = 2130968797;
			
			public const int home_button = 2130968798;
			
			public const int home_frame = 2130968642;
			
			public const int imgBilirubinRange = 2130968655;
			
			public const int imgBtnGraph = 2130968665;
			
			public const int imgUserIcon = 2130968799;
			
			public const int info_frame = 2130968645;
			
			public const int kgstrim = 2130968800;
			
			public const int lblListItemWholeItem = 2130968801;
			
			public const int lbstrim = 2130968802;
			
			public const int left_drawer = 2130968651;
			
			public const int linAdminInfo = 2130968803;
			
			public const int linExtraAdminInfo = 2130968804;
			
			public const int linFooter = 2130968805;
			
			public const int linHeaderInfo = 2130968806;
			
			public const int linWeblinks = 2130968807;
			
			public const int linWeblinks2 = 2130968808;
			
			public const int listitemtext = 2130968616;
			
			public const int mainActivity_drawer_layout = 2130968809;
			
			public const int mainActivity_left_drawer = 2130968810;
			
			public const int mainContent_Home = 2130968811;
			
			public const int mainContent_Info = 2130968812;
			
			public const int mainContent_OtherApps = 2130968813;
			
			public const int mainContent_PDFSetting = 2130968814;
			
			public const int mainContent_RecommendedPodcast = 2130968815;
			
			public const int mainContent_SearchDrugLibrarySetting = 2130968816;
			
			public const int mainContent_SocialMedia = 2130968817;
			
			public const int mainContent_Support = 2130968818;
			
			public const int mainContent_WeightSetting = 2130968819;
			
			public const int menuclearvalues = 2130968691;
			
			public const int menuhelp = 2130968690;
			
			public const int menuhelpapgarscore = 2130968820;
			
			public const int menuhelpfeedingrequirement = 2130968821;
			
			public const int menuhelpgestationalage = 2130968822;
			
			public const int menuhelpphototherapycalculator = 2130968823;
			
			public const int menuhelppostnal = 2130968824;
			
			public const int menuhelpvolumeconvertor = 2130968825;
			
			public const int menuhelpweightconvertor = 2130968826;
			
			public const int menurefreshcontributordata = 2130968689;
			
			public const int menurefreshotherappsdata = 2130968693;
			
			public const int menurefreshpodcastsdata = 2130968694;
			
			public const int menurefreshsocialmediadata = 2130968695;
			
			public const int menurefreshsupportdata = 2130968696;
			
			public const int menuresetapgarscore = 2130968827;
			
			public const int menuresetfeedingrequirement = 2130968828;
			
			public const int menuresetgestationalage = 2130968829;
			
			public const int menuresetphototherapycalculator = 2130968830;
			
			public const int menuresetvolumeconvertor = 2130968831;
			
			public const int menuresetweightconvertor = 2130968832;
			
			public const int menusettings = 2130968692;
			
			public const int millilitrestrim = 2130968833;
			
			public const int mnuDefaults = 2130968834;
			
			public const int mnuHelpInfo = 2130968835;
			
			public const int mnuSettings = 2130968836;
			
			public const int nav_drawer = 2130968837;
			
			public const int numberPickerDays = 2130968666;
			
			public const int numberPickerHrs = 2130968598;
			
			public const int numberPickerWeeks = 2130968688;
			
			public const int otherapps_frame = 2130968644;
			
			public const int pdfsettings_frame = 2130968649;
			
			public const int popupmenuitem1 = 2130968697;
			
			public const int popupmenuitem2 = 2130968698;
			
			public const int popupmenuitem3 = 2130968699;
			
			public const int pulsetrim = 2130968838;
			
			public const int recommendedpodcast_frame = 2130968647;
			
			public const int reflextrim = 2130968839;
			
			public const int respirationtrim = 2130968840;
			
			public const int rightarrow = 2130968623;
			
			public const int roboto_black = 2130968586;
			
			public const int roboto_black_italic = 2130968587;
			
			public const int roboto_bold = 2130968584;
			
			public const int roboto_bold_italic = 2130968585;
			
			public const int roboto_condensed = 2130968588;
			
			public const int roboto_condensed_bold = 2130968590;
			
			public const int roboto_condensed_bold_italic = 2130968591;
			
			public const int roboto_condensed_italic = 2130968589;
			
			public const int roboto_italic = 2130968581;
			
			public const int roboto_light = 2130968578;
			
			public const int roboto_light_italic = 2130968579;
			
			public const int roboto_medium = 2130968582;
			
			public const int roboto_medium_italic = 2130968583;
			
			public const int roboto_regular = 2130968580;
			
			public const int roboto_thin = 2130968576;
			
			public const int roboto_thin_italic = 2130968577;
			
			public const int scroller = 2130968617;
			
			public const int settings_frame = 2130968648;
			
			public const int socialmedia_frame = 2130968646;
			
			public const int spinnercolour = 2130968841;
			
			public const int spinnerpulse = 2130968842;
			
			public const int spinnerreflex = 2130968843;
			
			public const int spinnerrespiration = 2130968844;
			
			public const int spinnertone = 2130968845;
			
			public const int support_frame = 2130968643;
			
			public const int tblInfo = 2130968846;
			
			public const int tblTips = 2130968847;
			
			public const int text1 = 2130968628;
			
			public const int tonetrim = 2130968848;
			
			public const int trim = 2130968595;
			
			public const int trimAPLS = 2130968684;
			
			public const int trimAntrim = 2130968638;
			
			public const int trimDefault = 2130968635;
			
			public const int trimDescription = 2130968633;
			
			public const int trimInternalApp = 2130968673;
			
			public const int trimPDFViewerDescription = 2130968637;
			
			public const int trimSytezo = 2130968849;
			
			public const int trimWHO = 2130968686;
			
			public const int trimWebPage = 2130968671;
			
			public const int trimWebPageDescription = 2130968634;
			
			public const int tvActionResult = 2130968663;
			
			public const int tvActionTrim = 2130968662;
			
			public const int tvAge = 2130968614;
			
			public const int tvAgeTrim = 2130968613;
			
			public const int tvBilirubinTrim = 2130968656;
			
			public const int tvDateOfBirth = 2130968607;
			
			public const int tvDateOfTest = 2130968610;
			
			public const int tvFiller = 2130968658;
			
			public const int tvGestationTrim = 2130968660;
			
			public const int tvPageTitle = 2130968606;
			
			public const int tvProgress = 2130968850;
			
			public const int tvRequiresPhototherapy = 2130968851;
			
			public const int tvRequiresPhototherapyTrim = 2130968852;
			
			public const int tvRisk = 2130968853;
			
			public const int tvRiskFactorsTrim = 2130968854;
			
			public const int tvRiskTrim = 2130968855;
			
			public const int tvWarningMessage = 2130968615;
			
			public const int tvedittextvalue = 2130968599;
			
			public const int tvmaxvaluenote = 2130968600;
			
			public const int txtAdminInfo = 2130968856;
			
			public const int txtFooter = 2130968857;
			
			public const int txtGenderTitle = 2130968858;
			
			public const int txtInformation = 2130968859;
			
			public const int txtPinnedChildCommentInfo = 2130968860;
			
			public const int txtPinnedChildItemAdminInfo = 2130968861;
			
			public const int txtPinnedChildItemDose = 2130968862;
			
			public const int txtPinnedChildItemFormulaInfo = 2130968863;
			
			public const int txtPinnedChildItemRouteLabel = 2130968864;
			
			public const int txtPinnedChildItemTitle = 2130968865;
			
			public const int txtPinnednHeader = 2130968866;
			
			public const int txtTitleDateOfBirth = 2130968867;
			
			public const int txtType = 2130968868;
			
			public const int txtWeightTitle = 2130968869;
			
			public const int txtvalue = 2130968870;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			public const int actionbaritem = 2130903040;
			
			public const int actionbartitle = 2130903041;
			
			public const int activity_pinnedclass_screen = 2130903076;
			
			public const int additionalvaluecontrol = 2130903042;
			
			public const int additionalvaluedialog = 2130903043;
			
			public const int apgarscore = 2130903077;
			
			public const int blankdialog = 2130903044;
			
			public const int browsermain = 2130903045;
			
			public const int calculateage = 2130903046;
			
			public const int checkboxlistitem = 2130903047;
			
			public const int ClassHeaderListItemView = 2130903071;
			
			public const int ClassHeaderView = 2130903072;
			
			public const int contributordetailsscreen = 2130903048;
			
			public const int contributorlistitem = 2130903049;
			
			public const int contributorscreen = 2130903050;
			
			public const int customlistitem = 2130903051;
			
			public const int disclaimerscreen = 2130903052;
			
			public const int DisplayGraph = 2130903053;
			
			public const int druglibrarysettings = 2130903054;
			
			public const int DT_Home_Thin = 2130903073;
			
			public const int edittextintegercontrol = 2130903055;
			
			public const int feedingrequirement = 2130903078;
			
			public const int gestationalage = 2130903079;
			
			public const int Home = 2130903074;
			
			public const int homeactivity = 2130903056;
			
			public const int HomeScreen = 2130903057;
			
			public const int inflatePinnedHeader = 2130903080;
			
			public const int inflatePinnedHeaderFooter = 2130903081;
			
			public const int inflatePinnedHeaderNoFooter = 2130903082;
			
			public const int inflatePinnedNoHeaderFooter = 2130903083;
			
			public const int inflatePinnedNoHeaderNoFooter = 2130903084;
			
			public const int numberpickerdialog = 2130903058;
			
			public const int otherapplistitem = 2130903059;
			
			public const int otherappscreen = 2130903060;
			
			public const int pdfsettings = 2130903061;
			
			public const int phototherapycalculator = 2130903085;
			
			public const int picu_weight_age_input_page = 2130903086;
			
			public const int podcastlistitem = 2130903062;
			
			public const int podcastscreen = 2130903063;
			
			public const int socialmedialistitem = 2130903064;
			
			public const int socialmediascreen = 2130903065;
			
			public const int supportdetailsscreen = 2130903066;
			
			public const int supportlistitem = 2130903067;
			
			public const int supportscreen = 2130903068;
			
			public const int volumeconvertor = 2130903087;
			
			public const int WebsitesLinks = 2130903075;
			
			public const int weightconvertor = 2130903088;
			
			public const int weightsettings = 2130903069;
			
			public const int wkdaypickerdialog = 2130903070;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			public const int HomeScreenPopup = 2131296264;
			
			public const int MenuHome = 2131296265;
			
			public const int main_menu_apgarscore = 2131296266;
			
			public const int main_menu_blank = 2131296256;
			
			public const int main_menu_contributor = 2131296257;
			
			public const int main_menu_feedingrequirement = 2131296267;
			
			public const int main_menu_gestationalage = 2131296268;
			
			public const int main_menu_home = 2131296258;
			
			public const int main_menu_otherapps = 2131296259;
			
			public const int main_menu_phototherapycalculator = 2131296269;
			
			public const int main_menu_podcasts = 2131296260;
			
			public const int main_menu_postnatal_home = 2131296270;
			
			public const int main_menu_socialmedia = 2131296261;
			
			public const int main_menu_support = 2131296262;
			
			public const int main_menu_volumeconvertor = 2131296271;
			
			public const int main_menu_weightconvertor = 2131296272;
			
			public const int menu = 2131296273;
			
			public const int popup_menu = 2131296263;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class String {
			
			public const int ApplicationLabel = 2131165221;
			
			public const int ApplicationName = 2131165222;
			
			public const int CANCEL = 2131165225;
			
			public const int CannotOpenClass = 2131165226;
			
			public const int DT_Button_Cancel = 2131165227;
			
			public const int DT_Button_OK = 2131165228;
			
			public const int DT_Conversion_UnitDefault = 2131165229;
			
			public const int DT_ListPicker_Title_Gestation = 2131165230;
			
			public const int DT_NumberPicker_Title = 2131165231;
			
			public const int DisclaimerRateOurApp2DialogLATER = 2131165232;
			
			public const int DisclaimerRateOurApp2DialogMessage = 2131165233;
			
			public const int DisclaimerRateOurApp2DialogOK = 2131165234;
			
			public const int DisclaimerRateOurApp2DialogTitle = 2131165235;
			
			public const int DisclaimerRateOurAppDialogLATER = 2131165236;
			
			public const int DisclaimerRateOurAppDialogMessage = 2131165237;
			
			public const int DisclaimerRateOurAppDialogNO = 2131165238;
			
			public const int DisclaimerRateOurAppDialogOK = 2131165239;
			
			public const int DisclaimerRateOurAppDialogTitle = 2131165240;
			
			public const int DisclaimerSocialNetworkDialogLATER = 2131165241;
			
			public const int DisclaimerSocialNetworkDialogMessage = 2131165242;
			
			public const int DisclaimerSocialNetworkDialogNO = 2131165243;
			
			public const int DisclaimerSocialNetworkDialogOK = 2131165244;
			
			public const int DisclaimerSocialNetworkDialogTitle = 2131165245;
			
			public const int OK = 2131165246;
			
			public const int ReviewProductAskLater = 2131165247;
			
			public const int ReviewProductMessage = 2131165248;
			
			public const int ReviewProductNoThanks = 2131165249;
			
			public const int ReviewProductRate = 2131165250;
			
			public const int ReviewProductRemoveAdsButton = 2131165251;
			
			public const int ReviewProductRemoveAdsMessage = 2131165252;
			
			public const int ReviewProductRemoveAdsTitle = 2131165253;
			
			public const int ReviewProductTitle = 2131165254;
			
			public const int SocialMediaMessage = 2131165255;
			
			public const int SocialMediaRateAskLater = 2131165256;
			
			public const int SocialMediaRateNoThanks = 2131165257;
			
			public const int SocialMediaRateOpen = 2131165258;
			
			public const int SocialMediaTitle = 2131165259;
			
			public const int UnableToOpenClass = 2131165260;
			
			public const int app_name = 2131165261;
			
			public const int dialog_cancel = 2131165206;
			
			public const int dialog_gotoref = 2131165209;
			
			public const int dialog_no = 2131165208;
			
			public const int dialog_ok = 2131165205;
			
			public const int dialog_portal = 2131165262;
			
			public const int dialog_yes = 2131165207;
			
			public const int drawer_close = 2131165211;
			
			public const int drawer_open = 2131165210;
			
			public const int drug_preparation_method_title = 2131165213;
			
			public const int fullversion_message = 2131165191;
			
			public const int fullversion_neutral = 2131165193;
			
			public const int fullversion_positive = 2131165192;
			
			public const int fullversion_title = 2131165190;
			
			public const int gestation_dialog_title = 2131165224;
			
			public const int gestational_age_dialog_title = 2131165214;
			
			public const int hello_world = 2131165263;
			
			public const int invalid_no_internet = 2131165220;
			
			public const int invalid_url_alert_message = 2131165218;
			
			public const int invalid_url_alert_title = 2131165217;
			
			public const int library_name = 2131165184;
			
			public const int menu_option_home = 2131165199;
			
			public const int menu_option_info = 2131165202;
			
			public const int menu_option_otherapps = 2131165201;
			
			public const int menu_option_recommendedpodcasts = 2131165204;
			
			public const int menu_option_socialmedia = 2131165203;
			
			public const int menu_option_support = 2131165200;
			
			public const int menu_refresh = 2131165212;
			
			public const int no = 2131165264;
			
			public const int number_dialog_title = 2131165223;
			
			public const int ok = 2131165265;
			
			public const int reviewapp_message = 2131165186;
			
			public const int reviewapp_negative = 2131165189;
			
			public const int reviewapp_neutral = 2131165188;
			
			public const int reviewapp_positive = 2131165187;
			
			public const int reviewapp_title = 2131165185;
			
			public const int selectServiceDrawerClose = 2131165266;
			
			public const int selectServiceDrawerOpen = 2131165267;
			
			public const int select_age_dialog_title = 2131165216;
			
			public const int settings_dialog_title = 2131165215;
			
			public const int socialnetwork_message = 2131165195;
			
			public const int socialnetwork_negative = 2131165198;
			
			public const int socialnetwork_neutral = 2131165197;
			
			public const int socialnetwork_positive = 2131165196;
			
			public const int socialnetwork_title = 2131165194;
			
			public const int title_loading = 2131165219;
			
			public const int yes = 2131165268;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			public const int CustomTheme = 2131230720;
			
			public const int CustomTheme_Dialog = 2131230722;
			
			public const int CustomTheme_DialogFull = 2131230723;
			
			public const int SpinnerDatePickerDialog = 2131230725;
			
			public const int Theme_ActionBarHome = 2131230724;
			
			public const int Theme_Splash = 2131230721;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			public static int[] AppTheme = new int[] {
					2130771969,
					2130771970,
					2130771971,
					2130771972};
			
			public const int AppTheme_menuIconHelp = 2;
			
			public const int AppTheme_menuIconRefresh = 0;
			
			public const int AppTheme_menuIconReset = 1;
			
			public const int AppTheme_menuIconSettings = 3;
			
			public static int[] RobotoTextView = new int[] {
					2130771968};
			
			public const int RobotoTextView_typeface = 0;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
