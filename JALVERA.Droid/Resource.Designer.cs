#pragma warning disable 1591

// The resource designer of the library JALVERA.Droid. Its fields are not constants: the app's
// jalvera.droidapp.Resource.UpdateIdValues() gives every field the app's number, which the
// initial values below already equal.
namespace JALVERA.Droid {
	
	
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Attribute {
			
			public static int menuIconHelp = 2130771971;
			
			public static int menuIconRefresh = 2130771969;
			
			public static int menuIconReset = 2130771970;
			
			public static int menuIconSettings = 2130771972;
			
			public static int typeface = 2130771968;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			public static int buttonborder = 2131034150;
			
			public static int buttongradientend = 2131034149;
			
			public static int buttongradientstart = 2131034148;
			
			public static int buttontext = 2131034151;
			
			public static int class_details_algorithm_headerbackground = 2131034129;
			
			public static int class_details_algorithmicon_headerbackground = 2131034128;
			
			public static int class_details_classname = 2131034124;
			
			public static int class_details_classnametext = 2131034125;
			
			public static int class_details_drugs_headerbackground = 2131034131;
			
			public static int class_details_drugsicon_headerbackground = 2131034130;
			
			public static int class_details_weblinksicon_headerbackground = 2131034127;
			
			public static int class_details_webreferences_headerbackground = 2131034126;
			
			public static int error_background_border = 2131034145;
			
			public static int error_background_text = 2131034144;
			
			public static int gradient_end = 2131034146;
			
			public static int gradient_start = 2131034147;
			
			public static int hideabletextcolor = 2131034152;
			
			public static int listviewbodyheader = 2131034122;
			
			public static int listviewbodytext = 2131034123;
			
			public static int pagebackground = 2131034114;
			
			public static int pageforeground = 2131034115;
			
			public static int pagehighlighttext = 2131034140;
			
			public static int pagehighlighttrim = 2131034139;
			
			public static int pagetextlighttrim = 2131034138;
			
			public static int pagetexttrim = 2131034137;
			
			public static int resultadministration = 2131034134;
			
			public static int resulttext = 2131034132;
			
			public static int resulttextbackground = 2131034135;
			
			public static int resulttextdimmed = 2131034133;
			
			public static int resulttexthighlight = 2131034136;
			
			public static int rowalternative = 2131034142;
			
			public static int rownormal = 2131034141;
			
			public static int rowselected = 2131034143;
			
			public static int side_navigation_active_background = 2131034117;
			
			public static int side_navigation_background = 2131034116;
			
			public static int side_navigation_item_text_active_color = 2131034121;
			
			public static int side_navigation_item_text_color = 2131034120;
			
			public static int side_navigation_list_divider_color = 2131034119;
			
			public static int side_navigation_outside_background = 2131034118;
			
			public static int textdisabled = 2131034113;
			
			public static int transparent = 2131034112;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			public static int paediatric_Emergencies_Checkbox_Height = 2131099657;
			
			public static int paediatric_Emergencies_Checkbox_PDF_Height = 2131099661;
			
			public static int paediatric_Emergencies_Checkbox_PDF_Tablet_Height = 2131099665;
			
			public static int paediatric_Emergencies_Checkbox_PDF_Tablet_Width = 2131099664;
			
			public static int paediatric_Emergencies_Checkbox_PDF_Width = 2131099660;
			
			public static int paediatric_Emergencies_Checkbox_Weight_Height = 2131099659;
			
			public static int paediatric_Emergencies_Checkbox_Weight_Tablet_Height = 2131099663;
			
			public static int paediatric_Emergencies_Checkbox_Weight_Tablet_Width = 2131099662;
			
			public static int paediatric_Emergencies_Checkbox_Weight_Width = 2131099658;
			
			public static int paediatric_Emergencies_Checkbox_Width = 2131099656;
			
			public static int paediatric_Emergencies_Checkbox_YesNo_Height = 2131099667;
			
			public static int paediatric_Emergencies_Checkbox_YesNo_Tablet_Height = 2131099669;
			
			public static int paediatric_Emergencies_Checkbox_YesNo_Tablet_Width = 2131099668;
			
			public static int paediatric_Emergencies_Checkbox_YesNo_Width = 2131099666;
			
			public static int side_navigation_item_image_height = 2131099651;
			
			public static int side_navigation_item_image_padding = 2131099653;
			
			public static int side_navigation_item_image_width = 2131099652;
			
			public static int side_navigation_item_padding_leftright = 2131099650;
			
			public static int side_navigation_item_padding_topbottom = 2131099649;
			
			public static int side_navigation_item_text_padding_left = 2131099655;
			
			public static int side_navigation_item_text_size = 2131099654;
			
			public static int side_navigation_width = 2131099648;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			public static int actionbarbackarrow = 2130837504;
			
			public static int actionbarmenu = 2130837505;
			
			public static int additionalvaluebackground = 2130837506;
			
			public static int bilirubin_mg_dl = 2130837608;
			
			public static int bilirubin_umol = 2130837609;
			
			public static int bilirubinrangeuk = 2130837508;
			
			public static int bilirubinrangeus = 2130837509;
			
			public static int blank = 2130837510;
			
			public static int buttonroundedcorners = 2130837512;
			
			public static int calc = 2130837513;
			
			public static int calcdate = 2130837514;
			
			public static int chk35wks38wksselector = 2130837515;
			
			public static int chk35wks_38wksoff = 2130837516;
			
			public static int chk35wks_38wkson = 2130837517;
			
			public static int chk38wksorgreateroff = 2130837518;
			
			public static int chk38wksorgreateron = 2130837519;
			
			public static int chk38wksorgreaterselector = 2130837520;
			
			public static int chkantrimoff = 2130837521;
			
			public static int chkantrimon = 2130837522;
			
			public static int chkantrimselector = 2130837523;
			
			public static int chkaplsoff = 2130837524;
			
			public static int chkaplson = 2130837525;
			
			public static int chkaplsselector = 2130837526;
			
			public static int chkdefaultoff = 2130837527;
			
			public static int chkdefaulton = 2130837528;
			
			public static int chkdefaultselector = 2130837529;
			
			public static int chkinternalappoff = 2130837530;
			
			public static int chkinternalappon = 2130837531;
			
			public static int chkinternalappselector = 2130837532;
			
			public static int chkwebpageoff = 2130837533;
			
			public static int chkwebpageon = 2130837534;
			
			public static int chkwebpageselector = 2130837535;
			
			public static int chkwhooff = 2130837536;
			
			public static int chkwhoon = 2130837537;
			
			public static int chkwhoselector = 2130837538;
			
			public static int close = 2130837539;
			
			public static int edittext_states = 2130837542;
			
			public static int edittextbackground = 2130837543;
			
			public static int edittextinput = 2130837544;
			
			public static int empty_contributor = 2130837545;
			
			public static int empty_otherapp = 2130837546;
			
			public static int empty_podcast = 2130837547;
			
			public static int empty_socialmedia = 2130837548;
			
			public static int empty_support = 2130837549;
			
			public static int error = 2130837550;
			
			public static int errorbackground = 2130837551;
			
			public static int errorwhite = 2130837552;
			
			public static int header = 2130837554;
			
			public static int hideablecheckboxitem = 2130837555;
			
			public static int ic_ab_back_holo_light_am = 2130837556;
			
			public static int ic_action_help_holo_light = 2130837557;
			
			public static int ic_action_info_holo_light = 2130837558;
			
			public static int ic_action_overflow = 2130837559;
			
			public static int ic_action_refresh_holo_light = 2130837560;
			
			public static int ic_action_undo_holo_light = 2130837561;
			
			public static int ic_drawer_holo_light = 2130837562;
			
			public static int icon = 2130837569;
			
			public static int info = 2130837570;
			
			public static int infobutton = 2130837571;
			
			public static int ipadcheckbox = 2130837572;
			
			public static int ipadcheckboxblank = 2130837573;
			
			public static int listbox160x40 = 2130837574;
			
			public static int listbox50x24 = 2130837576;
			
			public static int loadingdata = 2130837577;
			
			public static int moreinfo = 2130837578;
			
			public static int new_indicator = 2130837579;
			
			public static int podcastrssfeeds = 2130837580;
			
			public static int podcastview = 2130837581;
			
			public static int rightarrow = 2130837582;
			
			public static int rowalternativeselector = 2130837583;
			
			public static int rownormalselector = 2130837584;
			
			public static int shapelistitem = 2130837585;
			
			public static int shapelistitemheader = 2130837586;
			
			public static int shapepage = 2130837587;
			
			public static int shapeweblink = 2130837588;
			
			public static int side_navigation_shadow = 2130837589;
			
			public static int splash = 2130837590;
			
			public static int tab_menu_contributor_unselected = 2130837591;
			
			public static int tab_menu_home_unselected = 2130837592;
			
			public static int tab_menu_otherapp_unselected = 2130837593;
			
			public static int tab_menu_podcast_unselected = 2130837594;
			
			public static int tab_menu_settings_unselected = 2130837595;
			
			public static int tab_menu_socialmedia_unselected = 2130837596;
			
			public static int tab_menu_support_unselected = 2130837597;
			
			public static int thickblueline = 2130837598;
			
			public static int thinblueline = 2130837599;
			
			public static int view = 2130837601;
			
			public static int viewappstore = 2130837602;
			
			public static int viewingoogleplay = 2130837603;
			
			public static int viewinitunes = 2130837604;
			
			public static int websearch = 2130837605;
			
			public static int weightreference = 2130837622;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public static int BlankPageTitle = 2130968601;
			
			public static int BtnAccept = 2130968630;
			
			public static int BtnClose = 2130968632;
			
			public static int ClassHeaderListView = 2130968702;
			
			public static int ContributorImageView = 2130968618;
			
			public static int ContributorList = 2130968624;
			
			public static int DT_Button_CalcAge = 2130968703;
			
			public static int DT_Button_SelectAge = 2130968704;
			
			public static int DT_Button_SelectGestation = 2130968705;
			
			public static int DT_Button_Units = 2130968706;
			
			public static int DT_Edit_Bilirubin = 2130968707;
			
			public static int DT_ImageButton_Graph = 2130968708;
			
			public static int DT_Image_BilirubinRange = 2130968709;
			
			public static int DT_Label_ActionLabel = 2130968710;
			
			public static int DT_Label_ActionResult = 2130968711;
			
			public static int DT_Label_AgeLabel = 2130968712;
			
			public static int DT_Label_BilirubinLabel = 2130968713;
			
			public static int DT_Label_GestationLabel = 2130968714;
			
			public static int DT_MENU_SettingsGoScreen = 2130968717;
			
			public static int DescriptionTextView = 2130968621;
			
			public static int DisclaimerWebView = 2130968629;
			
			public static int EditTextDays = 2130968718;
			
			public static int EditTextFluidOunces = 2130968719;
			
			public static int EditTextKgs = 2130968720;
			
			public static int EditTextMilliLitres = 2130968721;
			
			public static int EditTextNumBilirubin = 2130968657;
			
			public static int EditTextOunces = 2130968722;
			
			public static int EditTextPounds = 2130968723;
			
			public static int EditTextWks = 2130968724;
			
			public static int EmptyImage = 2130968626;
			
			public static int EmptyMessage = 2130968627;
			
			public static int EmptyPanel = 2130968625;
			
			public static int GraphPhototherapy = 2130968631;
			
			public static int ListView = 2130968602;
			
			public static int LoadingPanel = 2130968604;
			
			public static int MoreInfoButton = 2130968622;
			
			public static int NameTextView = 2130968619;
			
			public static int NumPageTitle = 2130968597;
			
			public static int OtherAppImageView = 2130968667;
			
			public static int OtherAppList = 2130968670;
			
			public static int PodcastImageView = 2130968675;
			
			public static int PodcastList = 2130968678;
			
			public static int PodcastRSSFeedsButton = 2130968677;
			
			public static int PodcastViewButton = 2130968676;
			
			public static int Progress = 2130968605;
			
			public static int SocialMediaImageView = 2130968679;
			
			public static int SocialMediaList = 2130968680;
			
			public static int SupportImageView = 2130968682;
			
			public static int SupportList = 2130968683;
			
			public static int SupportWebView = 2130968681;
			
			public static int TextViewActualAge = 2130968729;
			
			public static int TextViewActualAgeValue = 2130968730;
			
			public static int TextViewCorrectedAge = 2130968731;
			
			public static int TextViewCorrectedAgeValue = 2130968732;
			
			public static int TextViewResultScore = 2130968733;
			
			public static int TitleTextView = 2130968620;
			
			public static int ViewInGooglePlayButton = 2130968668;
			
			public static int ViewInITunesButton = 2130968669;
			
			public static int action_bar_title = 2130968594;
			
			public static int actionbaritemicon = 2130968592;
			
			public static int actionbaritemtext = 2130968593;
			
			public static int basedatetrim = 2130968739;
			
			public static int browser = 2130968603;
			
			public static int btnAgePicker = 2130968653;
			
			public static int btnCalcAge = 2130968654;
			
			public static int btnDOBDate = 2130968608;
			
			public static int btnDOBTime = 2130968609;
			
			public static int btnLock = 2130968742;
			
			public static int btnRiskInfo = 2130968748;
			
			public static int btnTestDate = 2130968611;
			
			public static int btnTestTime = 2130968612;
			
			public static int btnUnits = 2130968659;
			
			public static int btncalc = 2130968749;
			
			public static int btndatebase = 2130968750;
			
			public static int btndateofbirth = 2130968751;
			
			public static int btnvalue = 2130968596;
			
			public static int chk35wks38wks = 2130968755;
			
			public static int chk38wksgreater = 2130968756;
			
			public static int chkAPLS = 2130968685;
			
			public static int chkAntrim = 2130968639;
			
			public static int chkDefault = 2130968636;
			
			public static int chkInternalApp = 2130968674;
			
			public static int chkRiskNo = 2130968763;
			
			public static int chkRiskYes = 2130968764;
			
			public static int chkSytezo = 2130968765;
			
			public static int chkWHO = 2130968687;
			
			public static int chkWebPage = 2130968672;
			
			public static int chkfuildounces = 2130968767;
			
			public static int chkkgs = 2130968768;
			
			public static int chklbsozs = 2130968769;
			
			public static int chkmillilitres = 2130968770;
			
			public static int colourtrim = 2130968771;
			
			public static int dateofbirthtrim = 2130968772;
			
			public static int daytrim = 2130968773;
			
			public static int edittextvalue = 2130968640;
			
			public static int esttrim = 2130968780;
			
			public static int gestationalagetrim = 2130968797;
			
			public static int imgBilirubinRange = 2130968655;
			
			public static int imgBtnGraph = 2130968665;
			
			public static int kgstrim = 2130968800;
			
			public static int lblListItemWholeItem = 2130968801;
			
			public static int lbstrim = 2130968802;
			
			public static int listitemtext = 2130968616;
			
			public static int menuhelpapgarscore = 2130968820;
			
			public static int menuhelpfeedingrequirement = 2130968821;
			
			public static int menuhelpgestationalage = 2130968822;
			
			public static int menuhelpphototherapycalculator = 2130968823;
			
			public static int menuhelppostnal = 2130968824;
			
			public static int menuhelpvolumeconvertor = 2130968825;
			
			public static int menuhelpweightconvertor = 2130968826;
			
			public static int menurefreshcontributordata = 2130968689;
			
			public static int menurefreshotherappsdata = 2130968693;
			
			public static int menurefreshpodcastsdata = 2130968694;
			
			public static int menurefreshsocialmediadata = 2130968695;
			
			public static int menurefreshsupportdata = 2130968696;
			
			public static int menuresetapgarscore = 2130968827;
			
			public static int menuresetfeedingrequirement = 2130968828;
			
			public static int menuresetgestationalage = 2130968829;
			
			public static int menuresetphototherapycalculator = 2130968830;
			
			public static int menuresetvolumeconvertor = 2130968831;
			
			public static int menuresetweightconvertor = 2130968832;
			
			public static int millilitrestrim = 2130968833;
			
			public static int numberPickerDays = 2130968666;
			
			public static int numberPickerHrs = 2130968598;
			
			public static int numberPickerWeeks = 2130968688;
			
			public static int pulsetrim = 2130968838;
			
			public static int reflextrim = 2130968839;
			
			public static int respirationtrim = 2130968840;
			
			public static int rightarrow = 2130968623;
			
			public static int roboto_black = 2130968586;
			
			public static int roboto_black_italic = 2130968587;
			
			public static int roboto_bold = 2130968584;
			
			public static int roboto_bold_italic = 2130968585;
			
			public static int roboto_condensed = 2130968588;
			
			public static int roboto_condensed_bold = 2130968590;
			
			public static int roboto_condensed_bold_italic = 2130968591;
			
			public static int roboto_condensed_italic = 2130968589;
			
			public static int roboto_italic = 2130968581;
			
			public static int roboto_light = 2130968578;
			
			public static int roboto_light_italic = 2130968579;
			
			public static int roboto_medium = 2130968582;
			
			public static int roboto_medium_italic = 2130968583;
			
			public static int roboto_regular = 2130968580;
			
			public static int roboto_thin = 2130968576;
			
			public static int roboto_thin_italic = 2130968577;
			
			public static int scroller = 2130968617;
			
			public static int spinnercolour = 2130968841;
			
			public static int spinnerpulse = 2130968842;
			
			public static int spinnerreflex = 2130968843;
			
			public static int spinnerrespiration = 2130968844;
			
			public static int spinnertone = 2130968845;
			
			public static int text1 = 2130968628;
			
			public static int tonetrim = 2130968848;
			
			public static int trim = 2130968595;
			
			public static int trimAPLS = 2130968684;
			
			public static int trimAntrim = 2130968638;
			
			public static int trimDefault = 2130968635;
			
			public static int trimDescription = 2130968633;
			
			public static int trimInternalApp = 2130968673;
			
			public static int trimPDFViewerDescription = 2130968637;
			
			public static int trimSytezo = 2130968849;
			
			public static int trimWHO = 2130968686;
			
			public static int trimWebPage = 2130968671;
			
			public static int trimWebPageDescription = 2130968634;
			
			public static int tvAge = 2130968614;
			
			public static int tvAgeTrim = 2130968613;
			
			public static int tvBilirubinTrim = 2130968656;
			
			public static int tvDateOfBirth = 2130968607;
			
			public static int tvDateOfTest = 2130968610;
			
			public static int tvGestationTrim = 2130968660;
			
			public static int tvPageTitle = 2130968606;
			
			public static int tvProgress = 2130968850;
			
			public static int tvRequiresPhototherapy = 2130968851;
			
			public static int tvRequiresPhototherapyTrim = 2130968852;
			
			public static int tvRisk = 2130968853;
			
			public static int tvRiskFactorsTrim = 2130968854;
			
			public static int tvRiskTrim = 2130968855;
			
			public static int tvWarningMessage = 2130968615;
			
			public static int tvedittextvalue = 2130968599;
			
			public static int tvmaxvaluenote = 2130968600;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			public static int actionbaritem = 2130903040;
			
			public static int actionbartitle = 2130903041;
			
			public static int additionalvaluecontrol = 2130903042;
			
			public static int additionalvaluedialog = 2130903043;
			
			public static int apgarscore = 2130903077;
			
			public static int blankdialog = 2130903044;
			
			public static int browsermain = 2130903045;
			
			public static int calculateage = 2130903046;
			
			public static int checkboxlistitem = 2130903047;
			
			public static int ClassHeaderListItemView = 2130903071;
			
			public static int ClassHeaderView = 2130903072;
			
			public static int contributordetailsscreen = 2130903048;
			
			public static int contributorlistitem = 2130903049;
			
			public static int contributorscreen = 2130903050;
			
			public static int customlistitem = 2130903051;
			
			public static int disclaimerscreen = 2130903052;
			
			public static int DisplayGraph = 2130903053;
			
			public static int druglibrarysettings = 2130903054;
			
			public static int DT_Home_Thin = 2130903073;
			
			public static int edittextintegercontrol = 2130903055;
			
			public static int feedingrequirement = 2130903078;
			
			public static int gestationalage = 2130903079;
			
			public static int numberpickerdialog = 2130903058;
			
			public static int otherapplistitem = 2130903059;
			
			public static int otherappscreen = 2130903060;
			
			public static int pdfsettings = 2130903061;
			
			public static int phototherapycalculator = 2130903085;
			
			public static int podcastlistitem = 2130903062;
			
			public static int podcastscreen = 2130903063;
			
			public static int socialmedialistitem = 2130903064;
			
			public static int socialmediascreen = 2130903065;
			
			public static int supportdetailsscreen = 2130903066;
			
			public static int supportlistitem = 2130903067;
			
			public static int supportscreen = 2130903068;
			
			public static int volumeconvertor = 2130903087;
			
			public static int weightconvertor = 2130903088;
			
			public static int weightsettings = 2130903069;
			
			public static int wkdaypickerdialog = 2130903070;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			public static int main_menu_apgarscore = 2131296266;
			
			public static int main_menu_blank = 2131296256;
			
			public static int main_menu_contributor = 2131296257;
			
			public static int main_menu_feedingrequirement = 2131296267;
			
			public static int main_menu_gestationalage = 2131296268;
			
			public static int main_menu_otherapps = 2131296259;
			
			public static int main_menu_phototherapycalculator = 2131296269;
			
			public static int main_menu_podcasts = 2131296260;
			
			public static int main_menu_postnatal_home = 2131296270;
			
			public static int main_menu_socialmedia = 2131296261;
			
			public static int main_menu_support = 2131296262;
			
			public static int main_menu_volumeconvertor = 2131296271;
			
			public static int main_menu_weightconvertor = 2131296272;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			public static int dialog_cancel = 2131165206;
			
			public static int dialog_gotoref = 2131165209;
			
			public static int dialog_no = 2131165208;
			
			public static int dialog_ok = 2131165205;
			
			public static int dialog_portal = 2131165262;
			
			public static int dialog_yes = 2131165207;
			
			public static int drawer_close = 2131165211;
			
			public static int drawer_open = 2131165210;
			
			public static int drug_preparation_method_title = 2131165213;
			
			public static int fullversion_message = 2131165191;
			
			public static int fullversion_neutral = 2131165193;
			
			public static int fullversion_positive = 2131165192;
			
			public static int fullversion_title = 2131165190;
			
			public static int gestational_age_dialog_title = 2131165214;
			
			public static int invalid_no_internet = 2131165220;
			
			public static int invalid_url_alert_message = 2131165218;
			
			public static int invalid_url_alert_title = 2131165217;
			
			public static int library_name = 2131165184;
			
			public static int menu_option_home = 2131165199;
			
			public static int menu_option_info = 2131165202;
			
			public static int menu_option_otherapps = 2131165201;
			
			public static int menu_option_recommendedpodcasts = 2131165204;
			
			public static int menu_option_socialmedia = 2131165203;
			
			public static int menu_option_support = 2131165200;
			
			public static int menu_refresh = 2131165212;
			
			public static int number_dialog_title = 2131165223;
			
			public static int reviewapp_message = 2131165186;
			
			public static int reviewapp_negative = 2131165189;
			
			public static int reviewapp_neutral = 2131165188;
			
			public static int reviewapp_positive = 2131165187;
			
			public static int reviewapp_title = 2131165185;
			
			public static int select_age_dialog_title = 2131165216;
			
			public static int settings_dialog_title = 2131165215;
			
			public static int socialnetwork_message = 2131165195;
			
			public static int socialnetwork_negative = 2131165198;
			
			public static int socialnetwork_neutral = 2131165197;
			
			public static int socialnetwork_positive = 2131165196;
			
			public static int socialnetwork_title = 2131165194;
			
			public static int title_loading = 2131165219;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			public static int CustomTheme = 2131230720;
			
			public static int CustomTheme_Dialog = 2131230722;
			
			public static int CustomTheme_DialogFull = 2131230723;
			
			public static int Theme_ActionBarHome = 2131230724;
			
			public static int Theme_Splash = 2131230721;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] AppTheme = new int[] {
					2130771969,
					2130771970,
					2130771971,
					2130771972};
			
			public static int AppTheme_menuIconHelp = 2;
			
			public static int AppTheme_menuIconRefresh = 0;
			
			public static int AppTheme_menuIconReset = 1;
			
			public static int AppTheme_menuIconSettings = 3;
			
			public static int[] RobotoTextView = new int[] {
					2130771968};
			
			public static int RobotoTextView_typeface = 0;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
