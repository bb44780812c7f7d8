#pragma warning disable 1591

namespace Oblalin.SmartApp.View.Droid {
	
	
	/// <summary>
	///  Auto-generated class
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public Resource() {
		}
		
		
		public partial class Animation {
            
			public const int abc_fade_in = 2130968576;
			
			
			public const int abc_fade_out = 2130968577;
			
			
			public const int abc_grow_fade_in_from_bottom = 2130968578;
			
			
			public const int abc_popup_enter = 2130968579;
			
			
			public const int abc_popup_exit = 2130968580;
			
			
			public const int abc_shrink_fade_out_from_bottom = 2130968581;
			
			
			public const int abc_slide_in_bottom = 2130968582;
			
			
			public const int abc_slide_in_top = 2130968583;
			
			
			public const int abc_slide_out_bottom = 2130968584;
			
			
			public const int abc_slide_out_top = 2130968585;
			
			
			public const int AlphaAnimation = 2130968586;
			
			
			public const int design_bottom_sheet_slide_in = 2130968587;
			
			
			public const int design_bottom_sheet_slide_out = 2130968588;
			
			
			public const int design_snackbar_in = 2130968589;
			
			
			public const int design_snackbar_out = 2130968590;
			
			
			public const int RotateAnimation = 2130968591;
			
			
			public const int SlideInBottom = 2130968592;
			
			
			public const int SlideInRight = 2130968593;
			
			
			public const int SlideOutBottom = 2130968594;
			
			
			public const int SlideOutLeft = 2130968595;
			
			
			public const int tooltip_enter = 2130968596;
			
			
			public const int tooltip_exit = 2130968597;
			
			
			public const int dialog_fade_in = 2130968598;
			
			
			public const int dialog_fade_out = 2130968599;
			
			
			public const int expand_in_animation = 2130968600;
			
			
			public const int expand_out_animation = 2130968601;
			
			
			public const int hold = 2130968602;
			
			
			public const int IndeterminateHorizontalProgress = 2130968603;
			
			
			public const int pull_in_up = 2130968604;
			
			
			public const int rotation = 2130968605;
			
			
			public const int slideinout_down_end = 2130968606;
			
			static Animation() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public partial class Animator {
            
			public const int design_appbar_state_list_animator = 2131034112;
			
			static Animator() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animator() {
			}
		}
		
		public partial class Attribute {
            
			public const int ImageSource = 2130772349;
			
			
			public const int MvxBind = 2130772343;
			
			
			public const int MvxDropDownItemTemplate = 2130772347;
			
			
			public const int MvxGroupItemTemplate = 2130772348;
			
			
			public const int MvxItemTemplate = 2130772346;
			
			
			public const int MvxLang = 2130772344;
			
			
			public const int MvxTemplate = 2130772345;
			
			
			public const int actionBarDivider = 2130772079;
			
			
			public const int actionBarItemBackground = 2130772080;
			
			
			public const int actionBarPopupTheme = 2130772073;
			
			
			public const int actionBarSize = 2130772078;
			
			
			public const int actionBarSplitStyle = 2130772075;
			
			
			public const int actionBarStyle = 2130772074;
			
			
			public const int actionBarTabBarStyle = 2130772069;
			
			
			public const int actionBarTabStyle = 2130772068;
			
			
			public const int actionBarTabTextStyle = 2130772070;
			
			
			public const int actionBarTheme = 2130772076;
			
			
			public const int actionBarWidgetTheme = 2130772077;
			
			
			public const int actionButtonStyle = 2130772106;
			
			
			public const int actionDropDownStyle = 2130772102;
			
			
			public const int actionLayout = 2130772193;
			
			
			public const int actionMenuTextAppearance = 2130772081;
			
			
			public const int actionMenuTextColor = 2130772082;
			
			
			public const int actionModeBackground = 2130772085;
			
			
			public const int actionModeCloseButtonStyle = 2130772084;
			
			
			public const int actionModeCloseDrawable = 2130772087;
			
			
			public const int actionModeCopyDrawable = 2130772089;
			
			
			public const int actionModeCutDrawable = 2130772088;
			
			
			public const int actionModeFindDrawable = 2130772093;
			
			
			public const int actionModePasteDrawable = 2130772090;
			
			
			public const int actionModePopupWindowStyle = 2130772095;
			
			
			public const int actionModeSelectAllDrawable = 2130772091;
			
			
			public const int actionModeShareDrawable = 2130772092;
			
			
			public const int actionModeSplitBackground = 2130772086;
			
			
			public const int actionModeStyle = 2130772083;
			
			
			public const int actionModeWebSearchDrawable = 2130772094;
			
			
			public const int actionOverflowButtonStyle = 2130772071;
			
			
			public const int actionOverflowMenuStyle = 2130772072;
			
			
			public const int actionProviderClass = 2130772195;
			
			
			public const int actionViewClass = 2130772194;
			
			
			public const int activityChooserViewStyle = 2130772114;
			
			
			public const int alertDialogButtonGroupStyle = 2130772151;
			
			
			public const int alertDialogCenterButtons = 2130772152;
			
			
			public const int alertDialogStyle = 2130772150;
			
			
			public const int alertDialogTheme = 2130772153;
			
			
			public const int allowStacking = 2130772175;
			
			
			public const int alpha = 2130772176;
			
			
			public const int alphabeticModifiers = 2130772190;
			
			
			public const int ambientEnabled = 2130771984;
			
			
			public const int arrowHeadLength = 2130772183;
			
			
			public const int arrowShaftLength = 2130772184;
			
			
			public const int autoCompleteTextViewStyle = 2130772158;
			
			
			public const int autoSizeMaxTextSize = 2130772056;
			
			
			public const int autoSizeMinTextSize = 2130772055;
			
			
			public const int autoSizePresetSizes = 2130772054;
			
			
			public const int autoSizeStepGranularity = 2130772053;
			
			
			public const int autoSizeTextType = 2130772052;
			
			
			public const int background = 2130772018;
			
			
			public const int backgroundSplit = 2130772020;
			
			
			public const int backgroundStacked = 2130772019;
			
			
			public const int backgroundTint = 2130772250;
			
			
			public const int backgroundTintMode = 2130772251;
			
			
			public const int barLength = 2130772185;
			
			
			public const int behavior_autoHide = 2130772293;
			
			
			public const int behavior_hideable = 2130772258;
			
			
			public const int behavior_overlapTop = 2130772302;
			
			
			public const int behavior_peekHeight = 2130772257;
			
			
			public const int behavior_skipCollapsed = 2130772259;
			
			
			public const int borderWidth = 2130772291;
			
			
			public const int borderlessButtonStyle = 2130772111;
			
			
			public const int bottomSheetDialogTheme = 2130772285;
			
			
			public const int bottomSheetStyle = 2130772286;
			
			
			public const int buttonBarButtonStyle = 2130772108;
			
			
			public const int buttonBarNegativeButtonStyle = 2130772156;
			
			
			public const int buttonBarNeutralButtonStyle = 2130772157;
			
			
			public const int buttonBarPositiveButtonStyle = 2130772155;
			
			
			public const int buttonBarStyle = 2130772107;
			
			
			public const int buttonGravity = 2130772239;
			
			
			public const int buttonPanelSideLayout = 2130772039;
			
			
			public const int buttonSize = 2130771994;
			
			
			public const int buttonStyle = 2130772159;
			
			
			public const int buttonStyleSmall = 2130772160;
			
			
			public const int buttonTint = 2130772177;
			
			
			public const int buttonTintMode = 2130772178;
			
			
			public const int cameraBearing = 2130771969;
			
			
			public const int cameraMaxZoomPreference = 2130771986;
			
			
			public const int cameraMinZoomPreference = 2130771985;
			
			
			public const int cameraTargetLat = 2130771970;
			
			
			public const int cameraTargetLng = 2130771971;
			
			
			public const int cameraTilt = 2130771972;
			
			
			public const int cameraZoom = 2130771973;
			
			
			public const int centered = 2130772354;
			
			
			public const int checkboxStyle = 2130772161;
			
			
			public const int checkedTextViewStyle = 2130772162;
			
			
			public const int circleCrop = 2130771993;
			
			
			public const int clipPadding = 2130772362;
			
			
			public const int closeIcon = 2130772210;
			
			
			public const int closeItemLayout = 2130772036;
			
			
			public const int collapseContentDescription = 2130772241;
			
			
			public const int collapseIcon = 2130772240;
			
			
			public const int collapsedTitleGravity = 2130772272;
			
			
			public const int collapsedTitleTextAppearance = 2130772266;
			
			
			public const int color = 2130772179;
			
			
			public const int colorAccent = 2130772142;
			
			
			public const int colorBackgroundFloating = 2130772149;
			
			
			public const int colorButtonNormal = 2130772146;
			
			
			public const int colorControlActivated = 2130772144;
			
			
			public const int colorControlHighlight = 2130772145;
			
			
			public const int colorControlNormal = 2130772143;
			
			
			public const int colorError = 2130772174;
			
			
			public const int colorPrimary = 2130772140;
			
			
			public const int colorPrimaryDark = 2130772141;
			
			
			public const int colorScheme = 2130771995;
			
			
			public const int colorSwitchThumbNormal = 2130772147;
			
			
			public const int commitIcon = 2130772215;
			
			
			public const int contentDescription = 2130772196;
			
			
			public const int contentInsetEnd = 2130772029;
			
			
			public const int contentInsetEndWithActions = 2130772033;
			
			
			public const int contentInsetLeft = 2130772030;
			
			
			public const int contentInsetRight = 2130772031;
			
			
			public const int contentInsetStart = 2130772028;
			
			
			public const int contentInsetStartWithNavigation = 2130772032;
			
			
			public const int contentScrim = 2130772267;
			
			
			public const int controlBackground = 2130772148;
			
			
			public const int counterEnabled = 2130772324;
			
			
			public const int counterMaxLength = 2130772325;
			
			
			public const int counterOverflowTextAppearance = 2130772327;
			
			
			public const int counterTextAppearance = 2130772326;
			
			
			public const int customNavigationLayout = 2130772021;
			
			
			public const int defaultQueryHint = 2130772209;
			
			
			public const int dialogPreferredPadding = 2130772100;
			
			
			public const int dialogTheme = 2130772099;
			
			
			public const int displayOptions = 2130772011;
			
			
			public const int divider = 2130772017;
			
			
			public const int dividerHorizontal = 2130772113;
			
			
			public const int dividerPadding = 2130772189;
			
			
			public const int dividerVertical = 2130772112;
			
			
			public const int drawableSize = 2130772181;
			
			
			public const int drawerArrowStyle = 2130772006;
			
			
			public const int dropDownListViewStyle = 2130772131;
			
			
			public const int dropdownListPreferredItemHeight = 2130772103;
			
			
			public const int editTextBackground = 2130772120;
			
			
			public const int editTextColor = 2130772119;
			
			
			public const int editTextStyle = 2130772163;
			
			
			public const int elevation = 2130772034;
			
			
			public const int errorEnabled = 2130772322;
			
			
			public const int errorTextAppearance = 2130772323;
			
			
			public const int expandActivityOverflowButtonDrawable = 2130772038;
			
			
			public const int expanded = 2130772252;
			
			
			public const int expandedTitleGravity = 2130772273;
			
			
			public const int expandedTitleMargin = 2130772260;
			
			
			public const int expandedTitleMarginBottom = 2130772264;
			
			
			public const int expandedTitleMarginEnd = 2130772263;
			
			
			public const int expandedTitleMarginStart = 2130772261;
			
			
			public const int expandedTitleMarginTop = 2130772262;
			
			
			public const int expandedTitleTextAppearance = 2130772265;
			
			
			public const int fabSize = 2130772289;
			
			
			public const int fastScrollEnabled = 2130772001;
			
			
			public const int fastScrollHorizontalThumbDrawable = 2130772004;
			
			
			public const int fastScrollHorizontalTrackDrawable = 2130772005;
			
			
			public const int fastScrollVerticalThumbDrawable = 2130772002;
			
			
			public const int fastScrollVerticalTrackDrawable = 2130772003;
			
			
			public const int fillColor = 2130772355;
			
			
			public const int font = 2130772341;
			
			
			public const int fontFamily = 2130772057;
			
			
			public const int fontProviderAuthority = 2130772334;
			
			
			public const int fontProviderCerts = 2130772337;
			
			
			public const int fontProviderFetchStrategy = 2130772338;
			
			
			public const int fontProviderFetchTimeout = 2130772339;
			
			
			public const int fontProviderPackage = 2130772335;
			
			
			public const int fontProviderQuery = 2130772336;
			
			
			public const int fontStyle = 2130772340;
			
			
			public const int fontWeight = 2130772342;
			
			
			public const int footerColor = 2130772363;
			
			
			public const int footerIndicatorHeight = 2130772366;
			
			
			public const int footerIndicatorStyle = 2130772365;
			
			
			public const int footerIndicatorUnderlinePadding = 2130772367;
			
			
			public const int footerLineHeight = 2130772364;
			
			
			public const int footerPadding = 2130772368;
			
			
			public const int foregroundInsidePadding = 2130772294;
			
			
			public const int gapBetweenBars = 2130772182;
			
			
			public const int goIcon = 2130772211;
			
			
			public const int headerLayout = 2130772300;
			
			
			public const int height = 2130772007;
			
			
			public const int hideOnContentScroll = 2130772027;
			
			
			public const int hintAnimationEnabled = 2130772328;
			
			
			public const int hintEnabled = 2130772321;
			
			
			public const int hintTextAppearance = 2130772320;
			
			
			public const int homeAsUpIndicator = 2130772105;
			
			
			public const int homeLayout = 2130772022;
			
			
			public const int icon = 2130772015;
			
			
			public const int iconTint = 2130772198;
			
			
			public const int iconTintMode = 2130772199;
			
			
			public const int iconifiedByDefault = 2130772207;
			
			
			public const int imageAspectRatio = 2130771992;
			
			
			public const int imageAspectRatioAdjust = 2130771991;
			
			
			public const int imageButtonStyle = 2130772121;
			
			
			public const int indeterminateProgressStyle = 2130772024;
			
			
			public const int initialActivityCount = 2130772037;
			
			
			public const int insetForeground = 2130772301;
			
			
			public const int isLightTheme = 2130772008;
			
			
			public const int itemBackground = 2130772298;
			
			
			public const int itemIconTint = 2130772296;
			
			
			public const int itemPadding = 2130772026;
			
			
			public const int itemTextAppearance = 2130772299;
			
			
			public const int itemTextColor = 2130772297;
			
			
			public const int keylines = 2130772277;
			
			
			public const int latLngBoundsNorthEastLatitude = 2130771989;
			
			
			public const int latLngBoundsNorthEastLongitude = 2130771990;
			
			
			public const int latLngBoundsSouthWestLatitude = 2130771987;
			
			
			public const int latLngBoundsSouthWestLongitude = 2130771988;
			
			
			public const int layout = 2130772206;
			
			
			public const int layoutManager = 2130771997;
			
			
			public const int layout_anchor = 2130772280;
			
			
			public const int layout_anchorGravity = 2130772282;
			
			
			public const int layout_behavior = 2130772279;
			
			
			public const int layout_collapseMode = 2130772275;
			
			
			public const int layout_collapseParallaxMultiplier = 2130772276;
			
			
			public const int layout_dodgeInsetEdges = 2130772284;
			
			
			public const int layout_insetEdge = 2130772283;
			
			
			public const int layout_keyline = 2130772281;
			
			
			public const int layout_scrollFlags = 2130772255;
			
			
			public const int layout_scrollInterpolator = 2130772256;
			
			
			public const int listChoiceBackgroundIndicator = 2130772139;
			
			
			public const int listDividerAlertDialog = 2130772101;
			
			
			public const int listItemLayout = 2130772043;
			
			
			public const int listLayout = 2130772040;
			
			
			public const int listMenuViewStyle = 2130772171;
			
			
			public const int listPopupWindowStyle = 2130772132;
			
			
			public const int listPreferredItemHeight = 2130772126;
			
			
			public const int listPreferredItemHeightLarge = 2130772128;
			
			
			public const int listPreferredItemHeightSmall = 2130772127;
			
			
			public const int listPreferredItemPaddingLeft = 2130772129;
			
			
			public const int listPreferredItemPaddingRight = 2130772130;
			
			
			public const int liteMode = 2130771974;
			
			
			public const int logo = 2130772016;
			
			
			public const int logoDescription = 2130772244;
			
			
			public const int mapType = 2130771968;
			
			
			public const int maxActionInlineWidth = 2130772303;
			
			
			public const int maxButtonHeight = 2130772238;
			
			
			public const int measureWithLargestChild = 2130772187;
			
			
			public const int menu = 2130772295;
			
			
			public const int multiChoiceItemLayout = 2130772041;
			
			
			public const int navigationContentDescription = 2130772243;
			
			
			public const int navigationIcon = 2130772242;
			
			
			public const int navigationMode = 2130772010;
			
			
			public const int numericModifiers = 2130772191;
			
			
			public const int orientation = 2130772357;
			
			
			public const int overlapAnchor = 2130772202;
			
			
			public const int paddingBottomNoButtons = 2130772204;
			
			
			public const int paddingEnd = 2130772248;
			
			
			public const int paddingStart = 2130772247;
			
			
			public const int paddingTopNoTitle = 2130772205;
			
			
			public const int pageColor = 2130772356;
			
			
			public const int panelBackground = 2130772136;
			
			
			public const int panelMenuListTheme = 2130772138;
			
			
			public const int panelMenuListWidth = 2130772137;
			
			
			public const int passwordToggleContentDescription = 2130772331;
			
			
			public const int passwordToggleDrawable = 2130772330;
			
			
			public const int passwordToggleEnabled = 2130772329;
			
			
			public const int passwordToggleTint = 2130772332;
			
			
			public const int passwordToggleTintMode = 2130772333;
			
			
			public const int popupMenuStyle = 2130772117;
			
			
			public const int popupTheme = 2130772035;
			
			
			public const int popupWindowStyle = 2130772118;
			
			
			public const int preserveIconSpacing = 2130772200;
			
			
			public const int pressedTranslationZ = 2130772290;
			
			
			public const int progressBarPadding = 2130772025;
			
			
			public const int progressBarStyle = 2130772023;
			
			
			public const int queryBackground = 2130772217;
			
			
			public const int queryHint = 2130772208;
			
			
			public const int radioButtonStyle = 2130772164;
			
			
			public const int radius = 2130772358;
			
			
			public const int ratingBarStyle = 2130772165;
			
			
			public const int ratingBarStyleIndicator = 2130772166;
			
			
			public const int ratingBarStyleSmall = 2130772167;
			
			
			public const int reverseLayout = 2130771999;
			
			
			public const int rippleColor = 2130772288;
			
			
			public const int scopeUris = 2130771996;
			
			
			public const int scrimAnimationDuration = 2130772271;
			
			
			public const int scrimVisibleHeightTrigger = 2130772270;
			
			
			public const int searchHintIcon = 2130772213;
			
			
			public const int searchIcon = 2130772212;
			
			
			public const int searchViewStyle = 2130772125;
			
			
			public const int seekBarStyle = 2130772168;
			
			
			public const int selectableItemBackground = 2130772109;
			
			
			public const int selectableItemBackgroundBorderless = 2130772110;
			
			
			public const int selectedBold = 2130772370;
			
			
			public const int selectedColor = 2130772369;
			
			
			public const int showAsAction = 2130772192;
			
			
			public const int showDividers = 2130772188;
			
			
			public const int showText = 2130772229;
			
			
			public const int showTitle = 2130772044;
			
			
			public const int singleChoiceItemLayout = 2130772042;
			
			
			public const int snap = 2130772359;
			
			
			public const int spanCount = 2130771998;
			
			
			public const int spinBars = 2130772180;
			
			
			public const int spinnerDropDownItemStyle = 2130772104;
			
			
			public const int spinnerStyle = 2130772169;
			
			
			public const int splitTrack = 2130772228;
			
			
			public const int srcCompat = 2130772045;
			
			
			public const int stackFromEnd = 2130772000;
			
			
			public const int state_above_anchor = 2130772203;
			
			
			public const int state_collapsed = 2130772253;
			
			
			public const int state_collapsible = 2130772254;
			
			
			public const int statusBarBackground = 2130772278;
			
			
			public const int statusBarScrim = 2130772268;
			
			
			public const int strokeColor = 2130772360;
			
			
			public const int strokeWidth = 2130772361;
			
			
			public const int subMenuArrow = 2130772201;
			
			
			public const int submitBackground = 2130772218;
			
			
			public const int subtitle = 2130772012;
			
			
			public const int subtitleTextAppearance = 2130772231;
			
			
			public const int subtitleTextColor = 2130772246;
			
			
			public const int subtitleTextStyle = 2130772014;
			
			
			public const int suggestionRowLayout = 2130772216;
			
			
			public const int switchMinWidth = 2130772226;
			
			
			public const int switchPadding = 2130772227;
			
			
			public const int switchStyle = 2130772170;
			
			
			public const int switchTextAppearance = 2130772225;
			
			
			public const int tabBackground = 2130772307;
			
			
			public const int tabContentStart = 2130772306;
			
			
			public const int tabGravity = 2130772309;
			
			
			public const int tabIndicatorColor = 2130772304;
			
			
			public const int tabIndicatorHeight = 2130772305;
			
			
			public const int tabMaxWidth = 2130772311;
			
			
			public const int tabMinWidth = 2130772310;
			
			
			public const int tabMode = 2130772308;
			
			
			public const int tabPadding = 2130772319;
			
			
			public const int tabPaddingBottom = 2130772318;
			
			
			public const int tabPaddingEnd = 2130772317;
			
			
			public const int tabPaddingStart = 2130772315;
			
			
			public const int tabPaddingTop = 2130772316;
			
			
			public const int tabSelectedTextColor = 2130772314;
			
			
			public const int tabTextAppearance = 2130772312;
			
			
			public const int tabTextColor = 2130772313;
			
			
			public const int textAllCaps = 2130772051;
			
			
			public const int textAppearanceLargePopupMenu = 2130772096;
			
			
			public const int textAppearanceListItem = 2130772133;
			
			
			public const int textAppearanceListItemSecondary = 2130772134;
			
			
			public const int textAppearanceListItemSmall = 2130772135;
			
			
			public const int textAppearancePopupMenuHeader = 2130772098;
			
			
			public const int textAppearanceSearchResultSubtitle = 2130772123;
			
			
			public const int textAppearanceSearchResultTitle = 2130772122;
			
			
			public const int textAppearanceSmallPopupMenu = 2130772097;
			
			
			public const int textColor = 2130772371;
			
			
			public const int textColorAlertDialogListItem = 2130772154;
			
			
			public const int textColorError = 2130772287;
			
			
			public const int textColorSearchUrl = 2130772124;
			
			
			public const int textSize = 2130772372;
			
			
			public const int theme = 2130772249;
			
			
			public const int thickness = 2130772186;
			
			
			public const int thumbTextPadding = 2130772224;
			
			
			public const int thumbTint = 2130772219;
			
			
			public const int thumbTintMode = 2130772220;
			
			
			public const int tickMark = 2130772048;
			
			
			public const int tickMarkTint = 2130772049;
			
			
			public const int tickMarkTintMode = 2130772050;
			
			
			public const int tint = 2130772046;
			
			
			public const int tintMode = 2130772047;
			
			
			public const int title = 2130772009;
			
			
			public const int titleEnabled = 2130772274;
			
			
			public const int titleMargin = 2130772232;
			
			
			public const int titleMarginBottom = 2130772236;
			
			
			public const int titleMarginEnd = 2130772234;
			
			
			public const int titleMarginStart = 2130772233;
			
			
			public const int titleMarginTop = 2130772235;
			
			
			public const int titleMargins = 2130772237;
			
			
			public const int titlePadding = 2130772373;
			
			
			public const int titleTextAppearance = 2130772230;
			
			
			public const int titleTextColor = 2130772245;
			
			
			public const int titleTextStyle = 2130772013;
			
			
			public const int toolbarId = 2130772269;
			
			
			public const int toolbarNavigationButtonStyle = 2130772116;
			
			
			public const int toolbarStyle = 2130772115;
			
			
			public const int tooltipForegroundColor = 2130772173;
			
			
			public const int tooltipFrameBackground = 2130772172;
			
			
			public const int tooltipText = 2130772197;
			
			
			public const int topPadding = 2130772374;
			
			
			public const int track = 2130772221;
			
			
			public const int trackTint = 2130772222;
			
			
			public const int trackTintMode = 2130772223;
			
			
			public const int uiCompass = 2130771975;
			
			
			public const int uiMapToolbar = 2130771983;
			
			
			public const int uiRotateGestures = 2130771976;
			
			
			public const int uiScrollGestures = 2130771977;
			
			
			public const int uiTiltGestures = 2130771978;
			
			
			public const int uiZoomControls = 2130771979;
			
			
			public const int uiZoomGestures = 2130771980;
			
			
			public const int useCompatPadding = 2130772292;
			
			
			public const int useViewLifecycle = 2130771981;
			
			
			public const int voiceIcon = 2130772214;
			
			
			public const int vpiCirclePageIndicatorStyle = 2130772350;
			
			
			public const int vpiTabPageIndicatorStyle = 2130772352;
			
			
			public const int vpiTabTextStyle = 2130772353;
			
			
			public const int vpiTitlePageIndicatorStyle = 2130772351;
			
			
			public const int windowActionBar = 2130772058;
			
			
			public const int windowActionBarOverlay = 2130772060;
			
			
			public const int windowActionModeOverlay = 2130772061;
			
			
			public const int windowFixedHeightMajor = 2130772065;
			
			
			public const int windowFixedHeightMinor = 2130772063;
			
			
			public const int windowFixedWidthMajor = 2130772062;
			
			
			public const int windowFixedWidthMinor = 2130772064;
			
			
			public const int windowMinWidthMajor = 2130772066;
			
			
			public const int windowMinWidthMinor = 2130772067;
			
			
			public const int windowNoTitle = 2130772059;
			
			
			public const int zOrderOnTop = 2130771982;
			
			
			public const int ClickableRowControlStyle = 2130772375;
			
			
			public const int VerticalSliderStyle = 2130772376;
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Boolean {
            
			public const int abc_action_bar_embed_tabs = 2131623936;
			
			
			public const int abc_allow_stacked_button_bar = 2131623937;
			
			
			public const int abc_config_actionMenuItemAllCaps = 2131623938;
			
			
			public const int abc_config_closeDialogWhenTouchOutside = 2131623939;
			
			
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131623940;
			
			
			public const int default_circle_indicator_centered = 2131623941;
			
			
			public const int default_circle_indicator_snap = 2131623942;
			
			
			public const int default_title_indicator_selected_bold = 2131623943;
			
			static Boolean() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public partial class Color {
            
			public const int abc_background_cache_hint_selector_material_dark = 2131361909;
			
			
			public const int abc_background_cache_hint_selector_material_light = 2131361910;
			
			
			public const int abc_btn_colored_borderless_text_material = 2131361911;
			
			
			public const int abc_btn_colored_text_material = 2131361912;
			
			
			public const int abc_color_highlight_material = 2131361913;
			
			
			public const int abc_hint_foreground_material_dark = 2131361914;
			
			
			public const int abc_hint_foreground_material_light = 2131361915;
			
			
			public const int abc_input_method_navigation_guard = 2131361800;
			
			
			public const int abc_primary_text_disable_only_material_dark = 2131361916;
			
			
			public const int abc_primary_text_disable_only_material_light = 2131361917;
			
			
			public const int abc_primary_text_material_dark = 2131361918;
			
			
			public const int abc_primary_text_material_light = 2131361919;
			
			
			public const int abc_search_url_text = 2131361920;
			
			
			public const int abc_search_url_text_normal = 2131361801;
			
			
			public const int abc_search_url_text_pressed = 2131361802;
			
			
			public const int abc_search_url_text_selected = 2131361803;
			
			
			public const int abc_secondary_text_material_dark = 2131361921;
			
			
			public const int abc_secondary_text_material_light = 2131361922;
			
			
			public const int abc_tint_btn_checkable = 2131361923;
			
			
			public const int abc_tint_default = 2131361924;
			
			
			public const int abc_tint_edittext = 2131361925;
			
			
			public const int abc_tint_seek_thumb = 2131361926;
			
			
			public const int abc_tint_spinner = 2131361927;
			
			
			public const int abc_tint_switch_track = 2131361928;
			
			
			public const int accent_material_dark = 2131361804;
			
			
			public const int accent_material_light = 2131361805;
			
			
			public const int background_floating_material_dark = 2131361806;
			
			
			public const int background_floating_material_light = 2131361807;
			
			
			public const int background_material_dark = 2131361808;
			
			
			public const int background_material_light = 2131361809;
			
			
			public const int blackBackgroundColor = 2131361891;
			
			
			public const int bright_foreground_disabled_material_dark = 2131361810;
			
			
			public const int bright_foreground_disabled_material_light = 2131361811;
			
			
			public const int bright_foreground_inverse_material_dark = 2131361812;
			
			
			public const int bright_foreground_inverse_material_light = 2131361813;
			
			
			public const int bright_foreground_material_dark = 2131361814;
			
			
			public const int bright_foreground_material_light = 2131361815;
			
			
			public const int btn_text_color = 2131361929;
			
			
			public const int buttonTextColor = 2131361892;
			
			
			public const int buttonTextHighlightColor = 2131361893;
			
			
			public const int button_material_dark = 2131361816;
			
			
			public const int button_material_light = 2131361817;
			
			
			public const int callanoYellowBackgroundColor = 2131361888;
			
			
			public const int callanoYellowSelectedBackgroundColor = 2131361889;
			
			
			public const int colorAccent = 2131361883;
			
			
			public const int colorPrimary = 2131361881;
			
			
			public const int colorPrimaryDark = 2131361882;
			
			
			public const int common_google_signin_btn_text_dark = 2131361930;
			
			
			public const int common_google_signin_btn_text_dark_default = 2131361792;
			
			
			public const int common_google_signin_btn_text_dark_disabled = 2131361793;
			
			
			public const int common_google_signin_btn_text_dark_focused = 2131361794;
			
			
			public const int common_google_signin_btn_text_dark_pressed = 2131361795;
			
			
			public const int common_google_signin_btn_text_light = 2131361931;
			
			
			public const int common_google_signin_btn_text_light_default = 2131361796;
			
			
			public const int common_google_signin_btn_text_light_disabled = 2131361797;
			
			
			public const int common_google_signin_btn_text_light_focused = 2131361798;
			
			
			public const int common_google_signin_btn_text_light_pressed = 2131361799;
			
			
			public const int darkGrayBackgroundColor = 2131361885;
			
			
			public const int darkGrayDividerColor = 2131361902;
			
			
			public const int default_circle_indicator_fill_color = 2131361903;
			
			
			public const int default_circle_indicator_page_color = 2131361904;
			
			
			public const int default_circle_indicator_stroke_color = 2131361905;
			
			
			public const int default_title_indicator_footer_color = 2131361906;
			
			
			public const int default_title_indicator_selected_color = 2131361907;
			
			
			public const int default_title_indicator_text_color = 2131361908;
			
			
			public const int design_bottom_navigation_shadow_color = 2131361860;
			
			
			public const int design_error = 2131361932;
			
			
			public const int design_fab_shadow_end_color = 2131361861;
			
			
			public const int design_fab_shadow_mid_color = 2131361862;
			
			
			public const int design_fab_shadow_start_color = 2131361863;
			
			
			public const int design_fab_stroke_end_inner_color = 2131361864;
			
			
			public const int design_fab_stroke_end_outer_color = 2131361865;
			
			
			public const int design_fab_stroke_top_inner_color = 2131361866;
			
			
			public const int design_fab_stroke_top_outer_color = 2131361867;
			
			
			public const int design_snackbar_background_color = 2131361868;
			
			
			public const int design_tint_password_toggle = 2131361933;
			
			
			public const int dim_foreground_disabled_material_dark = 2131361818;
			
			
			public const int dim_foreground_disabled_material_light = 2131361819;
			
			
			public const int dim_foreground_material_dark = 2131361820;
			
			
			public const int dim_foreground_material_light = 2131361821;
			
			
			public const int error_color_material = 2131361822;
			
			
			public const int foreground_material_dark = 2131361823;
			
			
			public const int foreground_material_light = 2131361824;
			
			
			public const int grayDividerColor = 2131361901;
			
			
			public const int highlighted_text_material_dark = 2131361825;
			
			
			public const int highlighted_text_material_light = 2131361826;
			
			
			public const int hockeyapp_background_header = 2131361871;
			
			
			public const int hockeyapp_background_light = 2131361872;
			
			
			public const int hockeyapp_background_white = 2131361873;
			
			
			public const int hockeyapp_button_background = 2131361874;
			
			
			public const int hockeyapp_button_background_pressed = 2131361875;
			
			
			public const int hockeyapp_button_background_selected = 2131361876;
			
			
			public const int hockeyapp_text_black = 2131361877;
			
			
			public const int hockeyapp_text_light = 2131361878;
			
			
			public const int hockeyapp_text_normal = 2131361879;
			
			
			public const int hockeyapp_text_white = 2131361880;
			
			
			public const int lightGrayBackgroundColor = 2131361886;
			
			
			public const int lightGraySelectedBackgroundColor = 2131361887;
			
			
			public const int material_blue_grey_800 = 2131361827;
			
			
			public const int material_blue_grey_900 = 2131361828;
			
			
			public const int material_blue_grey_950 = 2131361829;
			
			
			public const int material_deep_teal_200 = 2131361830;
			
			
			public const int material_deep_teal_500 = 2131361831;
			
			
			public const int material_grey_100 = 2131361832;
			
			
			public const int material_grey_300 = 2131361833;
			
			
			public const int material_grey_50 = 2131361834;
			
			
			public const int material_grey_600 = 2131361835;
			
			
			public const int material_grey_800 = 2131361836;
			
			
			public const int material_grey_850 = 2131361837;
			
			
			public const int material_grey_900 = 2131361838;
			
			
			public const int notification_action_color_filter = 2131361869;
			
			
			public const int notification_icon_bg_color = 2131361870;
			
			
			public const int notification_material_background_media_default_color = 2131361859;
			
			
			public const int primary_dark_material_dark = 2131361839;
			
			
			public const int primary_dark_material_light = 2131361840;
			
			
			public const int primary_material_dark = 2131361841;
			
			
			public const int primary_material_light = 2131361842;
			
			
			public const int primary_text_default_material_dark = 2131361843;
			
			
			public const int primary_text_default_material_light = 2131361844;
			
			
			public const int primary_text_disabled_material_dark = 2131361845;
			
			
			public const int primary_text_disabled_material_light = 2131361846;
			
			
			public const int ripple_material_dark = 2131361847;
			
			
			public const int ripple_material_light = 2131361848;
			
			
			public const int secondary_text_default_material_dark = 2131361849;
			
			
			public const int secondary_text_default_material_light = 2131361850;
			
			
			public const int secondary_text_disabled_material_dark = 2131361851;
			
			
			public const int secondary_text_disabled_material_light = 2131361852;
			
			
			public const int settingsViewBackgroundColor = 2131361884;
			
			
			public const int switch_thumb_disabled_material_dark = 2131361853;
			
			
			public const int switch_thumb_disabled_material_light = 2131361854;
			
			
			public const int switch_thumb_material_dark = 2131361934;
			
			
			public const int switch_thumb_material_light = 2131361935;
			
			
			public const int switch_thumb_normal_material_dark = 2131361855;
			
			
			public const int switch_thumb_normal_material_light = 2131361856;
			
			
			public const int textColorBlack = 2131361896;
			
			
			public const int textColorDarkGray = 2131361894;
			
			
			public const int textColorHintGray = 2131361895;
			
			
			public const int textDisabledColor = 2131361897;
			
			
			public const int textGuidedConnectDisabledLightGrey = 2131361898;
			
			
			public const int textGuidedConnectFail = 2131361900;
			
			
			public const int textGuidedConnectOK = 2131361899;
			
			
			public const int text_color = 2131361936;
			
			
			public const int tooltip_background_dark = 2131361857;
			
			
			public const int tooltip_background_light = 2131361858;
			
			
			public const int whiteBackgroundColor = 2131361890;
			
			
			public const int OblalinBackgroundColor = 2131361937;
			
			
			public const int ProgramPageWrapIconCircleNormalColor = 2131361938;
			
			
			public const int ProgramPageWrapIconCircleSelectedColor = 2131361939;
			
			static Color() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			// aapt resource value: 0x7f0b0012
			public const int abc_action_bar_content_inset_material = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int abc_action_bar_content_inset_with_nav = 2131427347;
			
			// aapt resource value: 0x7f0b0007
			public const int abc_action_bar_default_height_material = 2131427335;
			
			// aapt resource value: 0x7f0b0014
			public const int abc_action_bar_default_padding_end_material = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int abc_action_bar_default_padding_start_material = 2131427349;
			
			// aapt resource value: 0x7f0b0017
			public const int abc_action_bar_elevation_material = 2131427351;
			
			// aapt resource value: 0x7f0b0018
			public const int abc_action_bar_icon_vertical_padding_material = 2131427352;
			
			// aapt resource value: 0x7f0b0019
			public const int abc_action_bar_overflow_padding_end_material = 2131427353;
			
			// aapt resource value: 0x7f0b001a
			public const int abc_action_bar_overflow_padding_start_material = 2131427354;
			
			// aapt resource value: 0x7f0b0008
			public const int abc_action_bar_progress_bar_size = 2131427336;
			
			// aapt resource value: 0x7f0b001b
			public const int abc_action_bar_stacked_max_height = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int abc_action_bar_stacked_tab_max_width = 2131427356;
			
			// aapt resource value: 0x7f0b001d
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int abc_action_bar_subtitle_top_margin_material = 2131427358;
			
			// aapt resource value: 0x7f0b001f
			public const int abc_action_button_min_height_material = 2131427359;
			
			// aapt resource value: 0x7f0b0020
			public const int abc_action_button_min_width_material = 2131427360;
			
			// aapt resource value: 0x7f0b0021
			public const int abc_action_button_min_width_overflow_material = 2131427361;
			
			// aapt resource value: 0x7f0b0006
			public const int abc_alert_dialog_button_bar_height = 2131427334;
			
			// aapt resource value: 0x7f0b0022
			public const int abc_button_inset_horizontal_material = 2131427362;
			
			// aapt resource value: 0x7f0b0023
			public const int abc_button_inset_vertical_material = 2131427363;
			
			// aapt resource value: 0x7f0b0024
			public const int abc_button_padding_horizontal_material = 2131427364;
			
			// aapt resource value: 0x7f0b0025
			public const int abc_button_padding_vertical_material = 2131427365;
			
			// aapt resource value: 0x7f0b0026
			public const int abc_cascading_menus_min_smallest_width = 2131427366;
			
			// aapt resource value: 0x7f0b000b
			public const int abc_config_prefDialogWidth = 2131427339;
			
			// aapt resource value: 0x7f0b0027
			public const int abc_control_corner_material = 2131427367;
			
			// aapt resource value: 0x7f0b0028
			public const int abc_control_inset_material = 2131427368;
			
			// aapt resource value: 0x7f0b0029
			public const int abc_control_padding_material = 2131427369;
			
			// aapt resource value: 0x7f0b000c
			public const int abc_dialog_fixed_height_major = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int abc_dialog_fixed_height_minor = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int abc_dialog_fixed_width_major = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int abc_dialog_fixed_width_minor = 2131427343;
			
			// aapt resource value: 0x7f0b002a
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131427370;
			
			// aapt resource value: 0x7f0b002b
			public const int abc_dialog_list_padding_top_no_title = 2131427371;
			
			// aapt resource value: 0x7f0b0010
			public const int abc_dialog_min_width_major = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int abc_dialog_min_width_minor = 2131427345;
			
			// aapt resource value: 0x7f0b002c
			public const int abc_dialog_padding_material = 2131427372;
			
			// aapt resource value: 0x7f0b002d
			public const int abc_dialog_padding_top_material = 2131427373;
			
			// aapt resource value: 0x7f0b002e
			public const int abc_dialog_title_divider_material = 2131427374;
			
			// aapt resource value: 0x7f0b002f
			public const int abc_disabled_alpha_material_dark = 2131427375;
			
			// aapt resource value: 0x7f0b0030
			public const int abc_disabled_alpha_material_light = 2131427376;
			
			// aapt resource value: 0x7f0b0031
			public const int abc_dropdownitem_icon_width = 2131427377;
			
			// aapt resource value: 0x7f0b0032
			public const int abc_dropdownitem_text_padding_left = 2131427378;
			
			// aapt resource value: 0x7f0b0033
			public const int abc_dropdownitem_text_padding_right = 2131427379;
			
			// aapt resource value: 0x7f0b0034
			public const int abc_edit_text_inset_bottom_material = 2131427380;
			
			// aapt resource value: 0x7f0b0035
			public const int abc_edit_text_inset_horizontal_material = 2131427381;
			
			// aapt resource value: 0x7f0b0036
			public const int abc_edit_text_inset_top_material = 2131427382;
			
			// aapt resource value: 0x7f0b0037
			public const int abc_floating_window_z = 2131427383;
			
			// aapt resource value: 0x7f0b0038
			public const int abc_list_item_padding_horizontal_material = 2131427384;
			
			// aapt resource value: 0x7f0b0039
			public const int abc_panel_menu_list_width = 2131427385;
			
			// aapt resource value: 0x7f0b003a
			public const int abc_progress_bar_height_material = 2131427386;
			
			// aapt resource value: 0x7f0b003b
			public const int abc_search_view_preferred_height = 2131427387;
			
			// aapt resource value: 0x7f0b003c
			public const int abc_search_view_preferred_width = 2131427388;
			
			// aapt resource value: 0x7f0b003d
			public const int abc_seekbar_track_background_height_material = 2131427389;
			
			// aapt resource value: 0x7f0b003e
			public const int abc_seekbar_track_progress_height_material = 2131427390;
			
			// aapt resource value: 0x7f0b003f
			public const int abc_select_dialog_padding_start_material = 2131427391;
			
			// aapt resource value: 0x7f0b0016
			public const int abc_switch_padding = 2131427350;
			
			// aapt resource value: 0x7f0b0040
			public const int abc_text_size_body_1_material = 2131427392;
			
			// aapt resource value: 0x7f0b0041
			public const int abc_text_size_body_2_material = 2131427393;
			
			// aapt resource value: 0x7f0b0042
			public const int abc_text_size_button_material = 2131427394;
			
			// aapt resource value: 0x7f0b0043
			public const int abc_text_size_caption_material = 2131427395;
			
			// aapt resource value: 0x7f0b0044
			public const int abc_text_size_display_1_material = 2131427396;
			
			// aapt resource value: 0x7f0b0045
			public const int abc_text_size_display_2_material = 2131427397;
			
			// aapt resource value: 0x7f0b0046
			public const int abc_text_size_display_3_material = 2131427398;
			
			// aapt resource value: 0x7f0b0047
			public const int abc_text_size_display_4_material = 2131427399;
			
			// aapt resource value: 0x7f0b0048
			public const int abc_text_size_headline_material = 2131427400;
			
			// aapt resource value: 0x7f0b0049
			public const int abc_text_size_large_material = 2131427401;
			
			// aapt resource value: 0x7f0b004a
			public const int abc_text_size_medium_material = 2131427402;
			
			// aapt resource value: 0x7f0b004b
			public const int abc_text_size_menu_header_material = 2131427403;
			
			// aapt resource value: 0x7f0b004c
			public const int abc_text_size_menu_material = 2131427404;
			
			// aapt resource value: 0x7f0b004d
			public const int abc_text_size_small_material = 2131427405;
			
			// aapt resource value: 0x7f0b004e
			public const int abc_text_size_subhead_material = 2131427406;
			
			// aapt resource value: 0x7f0b0009
			public const int abc_text_size_subtitle_material_toolbar = 2131427337;
			
			// aapt resource value: 0x7f0b004f
			public const int abc_text_size_title_material = 2131427407;
			
			// aapt resource value: 0x7f0b000a
			public const int abc_text_size_title_material_toolbar = 2131427338;
			
			// aapt resource value: 0x7f0b00be
			public const int assist_image_margin = 2131427518;
			
			// aapt resource value: 0x7f0b00bd
			public const int assist_image_size = 2131427517;
			
			// aapt resource value: 0x7f0b00bc
			public const int assist_images_vertical_margin = 2131427516;
			
			// aapt resource value: 0x7f0b00a5
			public const int audibleListItemHeight = 2131427493;
			
			// aapt resource value: 0x7f0b00a2
			public const int bottomPanelHeight = 2131427490;
			
			// aapt resource value: 0x7f0b00a3
			public const int bottomPanelHorizontalPading = 2131427491;
			
			// aapt resource value: 0x7f0b00ae
			public const int chart_gap_size = 2131427502;
			
			// aapt resource value: 0x7f0b00ad
			public const int chart_legend_circle_size = 2131427501;
			
			// aapt resource value: 0x7f0b00b8
			public const int clickable_image_size = 2131427512;
			
			// aapt resource value: 0x7f0b00b4
			public const int clickable_row_control_corner_radius = 2131427508;
			
			// aapt resource value: 0x7f0b00b5
			public const int clickable_row_control_default_height = 2131427509;
			
			// aapt resource value: 0x7f0b00b6
			public const int clickable_row_control_default_side_margin = 2131427510;
			
			// aapt resource value: 0x7f0b00b7
			public const int clickable_row_control_default_top_margin = 2131427511;
			
			// aapt resource value: 0x7f0b00b1
			public const int clickable_row_control_image_left_margin = 2131427505;
			
			// aapt resource value: 0x7f0b00b2
			public const int clickable_row_control_image_right_margin = 2131427506;
			
			// aapt resource value: 0x7f0b00b0
			public const int clickable_row_control_image_side_margin = 2131427504;
			
			// aapt resource value: 0x7f0b00b3
			public const int clickable_row_control_image_vertical_margin = 2131427507;
			
			// aapt resource value: 0x7f0b008b
			public const int compat_button_inset_horizontal_material = 2131427467;
			
			// aapt resource value: 0x7f0b008c
			public const int compat_button_inset_vertical_material = 2131427468;
			
			// aapt resource value: 0x7f0b008d
			public const int compat_button_padding_horizontal_material = 2131427469;
			
			// aapt resource value: 0x7f0b008e
			public const int compat_button_padding_vertical_material = 2131427470;
			
			// aapt resource value: 0x7f0b008f
			public const int compat_control_corner_material = 2131427471;
			
			// aapt resource value: 0x7f0b00c0
			public const int connect_button_and_connect_spinner_layout_height = 2131427520;
			
			// aapt resource value: 0x7f0b00bf
			public const int connect_button_and_connect_spinner_layout_width = 2131427519;
			
			// aapt resource value: 0x7f0b00a4
			public const int dailyCheckRowHeight = 2131427492;
			
			// aapt resource value: 0x7f0b00c1
			public const int default_circle_indicator_radius = 2131427521;
			
			// aapt resource value: 0x7f0b00c2
			public const int default_circle_indicator_stroke_width = 2131427522;
			
			// aapt resource value: 0x7f0b00cd
			public const int default_detected_row_image_left_right_margin = 2131427533;
			
			// aapt resource value: 0x7f0b00cc
			public const int default_detected_row_image_top_bottom_margin = 2131427532;
			
			// aapt resource value: 0x7f0b00ce
			public const int default_detected_row_item_bottom_padding = 2131427534;
			
			// aapt resource value: 0x7f0b00cb
			public const int default_rounded_button_corner_radius = 2131427531;
			
			// aapt resource value: 0x7f0b00c3
			public const int default_title_indicator_clip_padding = 2131427523;
			
			// aapt resource value: 0x7f0b00c5
			public const int default_title_indicator_footer_indicator_height = 2131427525;
			
			// aapt resource value: 0x7f0b00c6
			public const int default_title_indicator_footer_indicator_underline_padding = 2131427526;
			
			// aapt resource value: 0x7f0b00c4
			public const int default_title_indicator_footer_line_height = 2131427524;
			
			// aapt resource value: 0x7f0b00c7
			public const int default_title_indicator_footer_padding = 2131427527;
			
			// aapt resource value: 0x7f0b00c8
			public const int default_title_indicator_text_size = 2131427528;
			
			// aapt resource value: 0x7f0b00c9
			public const int default_title_indicator_title_padding = 2131427529;
			
			// aapt resource value: 0x7f0b00ca
			public const int default_title_indicator_top_padding = 2131427530;
			
			// aapt resource value: 0x7f0b0069
			public const int design_appbar_elevation = 2131427433;
			
			// aapt resource value: 0x7f0b006a
			public const int design_bottom_navigation_active_item_max_width = 2131427434;
			
			// aapt resource value: 0x7f0b006b
			public const int design_bottom_navigation_active_text_size = 2131427435;
			
			// aapt resource value: 0x7f0b006c
			public const int design_bottom_navigation_elevation = 2131427436;
			
			// aapt resource value: 0x7f0b006d
			public const int design_bottom_navigation_height = 2131427437;
			
			// aapt resource value: 0x7f0b006e
			public const int design_bottom_navigation_item_max_width = 2131427438;
			
			// aapt resource value: 0x7f0b006f
			public const int design_bottom_navigation_item_min_width = 2131427439;
			
			// aapt resource value: 0x7f0b0070
			public const int design_bottom_navigation_margin = 2131427440;
			
			// aapt resource value: 0x7f0b0071
			public const int design_bottom_navigation_shadow_height = 2131427441;
			
			// aapt resource value: 0x7f0b0072
			public const int design_bottom_navigation_text_size = 2131427442;
			
			// aapt resource value: 0x7f0b0073
			public const int design_bottom_sheet_modal_elevation = 2131427443;
			
			// aapt resource value: 0x7f0b0074
			public const int design_bottom_sheet_peek_height_min = 2131427444;
			
			// aapt resource value: 0x7f0b0075
			public const int design_fab_border_width = 2131427445;
			
			// aapt resource value: 0x7f0b0076
			public const int design_fab_elevation = 2131427446;
			
			// aapt resource value: 0x7f0b0077
			public const int design_fab_image_size = 2131427447;
			
			// aapt resource value: 0x7f0b0078
			public const int design_fab_size_mini = 2131427448;
			
			// aapt resource value: 0x7f0b0079
			public const int design_fab_size_normal = 2131427449;
			
			// aapt resource value: 0x7f0b007a
			public const int design_fab_translation_z_pressed = 2131427450;
			
			// aapt resource value: 0x7f0b007b
			public const int design_navigation_elevation = 2131427451;
			
			// aapt resource value: 0x7f0b007c
			public const int design_navigation_icon_padding = 2131427452;
			
			// aapt resource value: 0x7f0b007d
			public const int design_navigation_icon_size = 2131427453;
			
			// aapt resource value: 0x7f0b0061
			public const int design_navigation_max_width = 2131427425;
			
			// aapt resource value: 0x7f0b007e
			public const int design_navigation_padding_bottom = 2131427454;
			
			// aapt resource value: 0x7f0b007f
			public const int design_navigation_separator_vertical_padding = 2131427455;
			
			// aapt resource value: 0x7f0b0062
			public const int design_snackbar_action_inline_max_width = 2131427426;
			
			// aapt resource value: 0x7f0b0063
			public const int design_snackbar_background_corner_radius = 2131427427;
			
			// aapt resource value: 0x7f0b0080
			public const int design_snackbar_elevation = 2131427456;
			
			// aapt resource value: 0x7f0b0064
			public const int design_snackbar_extra_spacing_horizontal = 2131427428;
			
			// aapt resource value: 0x7f0b0065
			public const int design_snackbar_max_width = 2131427429;
			
			// aapt resource value: 0x7f0b0066
			public const int design_snackbar_min_width = 2131427430;
			
			// aapt resource value: 0x7f0b0081
			public const int design_snackbar_padding_horizontal = 2131427457;
			
			// aapt resource value: 0x7f0b0082
			public const int design_snackbar_padding_vertical = 2131427458;
			
			// aapt resource value: 0x7f0b0067
			public const int design_snackbar_padding_vertical_2lines = 2131427431;
			
			// aapt resource value: 0x7f0b0083
			public const int design_snackbar_text_size = 2131427459;
			
			// aapt resource value: 0x7f0b0084
			public const int design_tab_max_width = 2131427460;
			
			// aapt resource value: 0x7f0b0068
			public const int design_tab_scrollable_min_width = 2131427432;
			
			// aapt resource value: 0x7f0b0085
			public const int design_tab_text_size = 2131427461;
			
			// aapt resource value: 0x7f0b0086
			public const int design_tab_text_size_2line = 2131427462;
			
			// aapt resource value: 0x7f0b0050
			public const int disabled_alpha_material_dark = 2131427408;
			
			// aapt resource value: 0x7f0b0051
			public const int disabled_alpha_material_light = 2131427409;
			
			// aapt resource value: 0x7f0b0000
			public const int fastscroll_default_thickness = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int fastscroll_margin = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int fastscroll_minimum_range = 2131427330;
			
			// aapt resource value: 0x7f0b00a8
			public const int guidedConnectGreenTickIconHeight = 2131427496;
			
			// aapt resource value: 0x7f0b00a9
			public const int guidedConnectGreenTickIconWidth = 2131427497;
			
			// aapt resource value: 0x7f0b00aa
			public const int guidedConnectIconIndentationFromSide = 2131427498;
			
			// aapt resource value: 0x7f0b00a7
			public const int guidedConnectRowHeight = 2131427495;
			
			// aapt resource value: 0x7f0b009c
			public const int headerActionItemSize = 2131427484;
			
			// aapt resource value: 0x7f0b009b
			public const int headerHeight = 2131427483;
			
			// aapt resource value: 0x7f0b0052
			public const int highlight_alpha_material_colored = 2131427410;
			
			// aapt resource value: 0x7f0b0053
			public const int highlight_alpha_material_dark = 2131427411;
			
			// aapt resource value: 0x7f0b0054
			public const int highlight_alpha_material_light = 2131427412;
			
			// aapt resource value: 0x7f0b0055
			public const int hint_alpha_material_dark = 2131427413;
			
			// aapt resource value: 0x7f0b0056
			public const int hint_alpha_material_light = 2131427414;
			
			// aapt resource value: 0x7f0b0057
			public const int hint_pressed_alpha_material_dark = 2131427415;
			
			// aapt resource value: 0x7f0b0058
			public const int hint_pressed_alpha_material_light = 2131427416;
			
			// aapt resource value: 0x7f0b0003
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int item_touch_helper_swipe_escape_max_velocity = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int item_touch_helper_swipe_escape_velocity = 2131427333;
			
			// aapt resource value: 0x7f0b00a0
			public const int locationFieldHeight = 2131427488;
			
			// aapt resource value: 0x7f0b0090
			public const int notification_action_icon_size = 2131427472;
			
			// aapt resource value: 0x7f0b0091
			public const int notification_action_text_size = 2131427473;
			
			// aapt resource value: 0x7f0b0092
			public const int notification_big_circle_margin = 2131427474;
			
			// aapt resource value: 0x7f0b0088
			public const int notification_content_margin_start = 2131427464;
			
			// aapt resource value: 0x7f0b0093
			public const int notification_large_icon_height = 2131427475;
			
			// aapt resource value: 0x7f0b0094
			public const int notification_large_icon_width = 2131427476;
			
			// aapt resource value: 0x7f0b0089
			public const int notification_main_column_padding_top = 2131427465;
			
			// aapt resource value: 0x7f0b008a
			public const int notification_media_narrow_margin = 2131427466;
			
			// aapt resource value: 0x7f0b0095
			public const int notification_right_icon_size = 2131427477;
			
			// aapt resource value: 0x7f0b0087
			public const int notification_right_side_padding_top = 2131427463;
			
			// aapt resource value: 0x7f0b0096
			public const int notification_small_icon_background_padding = 2131427478;
			
			// aapt resource value: 0x7f0b0097
			public const int notification_small_icon_size_as_large = 2131427479;
			
			// aapt resource value: 0x7f0b0098
			public const int notification_subtext_size = 2131427480;
			
			// aapt resource value: 0x7f0b0099
			public const int notification_top_pad = 2131427481;
			
			// aapt resource value: 0x7f0b009a
			public const int notification_top_pad_large_text = 2131427482;
			
			// aapt resource value: 0x7f0b009d
			public const int orangeButtonHeight = 2131427485;
			
			// aapt resource value: 0x7f0b00af
			public const int programEditTopPadding = 2131427503;
			
			// aapt resource value: 0x7f0b009e
			public const int programFieldHeight = 2131427486;
			
			// aapt resource value: 0x7f0b00a1
			public const int programLocationItemdHeight = 2131427489;
			
			// aapt resource value: 0x7f0b00bb
			public const int program_edit_row_side_margin = 2131427515;
			
			// aapt resource value: 0x7f0b00ba
			public const int settings_row_arrow_right_margin = 2131427514;
			
			// aapt resource value: 0x7f0b00b9
			public const int settings_row_right_margin = 2131427513;
			
			// aapt resource value: 0x7f0b009f
			public const int settingsItemHeight = 2131427487;
			
			// aapt resource value: 0x7f0b00ac
			public const int systemInfoPaddingSmall = 2131427500;
			
			// aapt resource value: 0x7f0b00ab
			public const int textSizeMedium = 2131427499;
			
			// aapt resource value: 0x7f0b0059
			public const int tooltip_corner_radius = 2131427417;
			
			// aapt resource value: 0x7f0b005a
			public const int tooltip_horizontal_padding = 2131427418;
			
			// aapt resource value: 0x7f0b005b
			public const int tooltip_margin = 2131427419;
			
			// aapt resource value: 0x7f0b005c
			public const int tooltip_precise_anchor_extra_offset = 2131427420;
			
			// aapt resource value: 0x7f0b005d
			public const int tooltip_precise_anchor_threshold = 2131427421;
			
			// aapt resource value: 0x7f0b005e
			public const int tooltip_vertical_padding = 2131427422;
			
			// aapt resource value: 0x7f0b005f
			public const int tooltip_y_offset_non_touch = 2131427423;
			
			// aapt resource value: 0x7f0b0060
			public const int tooltip_y_offset_touch = 2131427424;
			
			// aapt resource value: 0x7f0b00a6
			public const int visualNotificationListItemHeight = 2131427494;
			
			// aapt resource value: 0x7f0b00cf
			public const int OblalinDiagramDividerSize = 2131427535;
			
			// aapt resource value: 0x7f0b00d0
			public const int OblalinLegendCircleSize = 2131427536;
			
			// aapt resource value: 0x7f0b00d1
			public const int program_personalize_button_corner_radius = 2131427537;
			
			// aapt resource value: 0x7f0b00d2
			public const int ProgramPage_GradientCircle_Radius = 2131427538;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;

			// aapt resource value: 0x7f020001
			public const int abc_action_bar_item_background_material = 2130837505;

			// aapt resource value: 0x7f020002
			public const int abc_btn_borderless_material = 2130837506;

			// aapt resource value: 0x7f020003
			public const int abc_btn_check_material = 2130837507;

			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;

			// aapt resource value: 0x7f020005
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;

			// aapt resource value: 0x7f020006
			public const int abc_btn_colored_material = 2130837510;

			// aapt resource value: 0x7f020007
			public const int abc_btn_default_mtrl_shape = 2130837511;

			// aapt resource value: 0x7f020008
			public const int abc_btn_radio_material = 2130837512;

			// aapt resource value: 0x7f020009
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;

			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;

			// aapt resource value: 0x7f02000b
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837515;

			// aapt resource value: 0x7f02000c
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837516;

			// aapt resource value: 0x7f02000d
			public const int abc_cab_background_internal_bg = 2130837517;

			// aapt resource value: 0x7f02000e
			public const int abc_cab_background_top_material = 2130837518;

			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_top_mtrl_alpha = 2130837519;

			// aapt resource value: 0x7f020010
			public const int abc_control_background_material = 2130837520;

			// aapt resource value: 0x7f020011
			public const int abc_dialog_material_background = 2130837521;

			// aapt resource value: 0x7f020012
			public const int abc_edit_text_material = 2130837522;

			// aapt resource value: 0x7f020013
			public const int abc_ic_ab_back_material = 2130837523;

			// aapt resource value: 0x7f020014
			public const int abc_ic_arrow_drop_right_black_24dp = 2130837524;

			// aapt resource value: 0x7f020015
			public const int abc_ic_clear_material = 2130837525;

			// aapt resource value: 0x7f020016
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837526;

			// aapt resource value: 0x7f020017
			public const int abc_ic_go_search_api_material = 2130837527;

			// aapt resource value: 0x7f020018
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837528;

			// aapt resource value: 0x7f020019
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837529;

			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_overflow_material = 2130837530;

			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837531;

			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837532;

			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_share_mtrl_alpha = 2130837533;

			// aapt resource value: 0x7f02001e
			public const int abc_ic_search_api_material = 2130837534;

			// aapt resource value: 0x7f02001f
			public const int abc_ic_star_black_16dp = 2130837535;

			// aapt resource value: 0x7f020020
			public const int abc_ic_star_black_36dp = 2130837536;

			// aapt resource value: 0x7f020021
			public const int abc_ic_star_black_48dp = 2130837537;

			// aapt resource value: 0x7f020022
			public const int abc_ic_star_half_black_16dp = 2130837538;

			// aapt resource value: 0x7f020023
			public const int abc_ic_star_half_black_36dp = 2130837539;

			// aapt resource value: 0x7f020024
			public const int abc_ic_star_half_black_48dp = 2130837540;

			// aapt resource value: 0x7f020025
			public const int abc_ic_voice_search_api_material = 2130837541;

			// aapt resource value: 0x7f020026
			public const int abc_item_background_holo_dark = 2130837542;

			// aapt resource value: 0x7f020027
			public const int abc_item_background_holo_light = 2130837543;

			// aapt resource value: 0x7f020028
			public const int abc_list_divider_mtrl_alpha = 2130837544;

			// aapt resource value: 0x7f020029
			public const int abc_list_focused_holo = 2130837545;

			// aapt resource value: 0x7f02002a
			public const int abc_list_longpressed_holo = 2130837546;

			// aapt resource value: 0x7f02002b
			public const int abc_list_pressed_holo_dark = 2130837547;

			// aapt resource value: 0x7f02002c
			public const int abc_list_pressed_holo_light = 2130837548;

			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_background_transition_holo_dark = 2130837549;

			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_background_transition_holo_light = 2130837550;

			// aapt resource value: 0x7f02002f
			public const int abc_list_selector_disabled_holo_dark = 2130837551;

			// aapt resource value: 0x7f020030
			public const int abc_list_selector_disabled_holo_light = 2130837552;

			// aapt resource value: 0x7f020031
			public const int abc_list_selector_holo_dark = 2130837553;

			// aapt resource value: 0x7f020032
			public const int abc_list_selector_holo_light = 2130837554;

			// aapt resource value: 0x7f020033
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837555;

			// aapt resource value: 0x7f020034
			public const int abc_popup_background_mtrl_mult = 2130837556;

			// aapt resource value: 0x7f020035
			public const int abc_ratingbar_indicator_material = 2130837557;

			// aapt resource value: 0x7f020036
			public const int abc_ratingbar_material = 2130837558;

			// aapt resource value: 0x7f020037
			public const int abc_ratingbar_small_material = 2130837559;

			// aapt resource value: 0x7f020038
			public const int abc_scrubber_control_off_mtrl_alpha = 2130837560;

			// aapt resource value: 0x7f020039
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837561;

			// aapt resource value: 0x7f02003a
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837562;

			// aapt resource value: 0x7f02003b
			public const int abc_scrubber_primary_mtrl_alpha = 2130837563;

			// aapt resource value: 0x7f02003c
			public const int abc_scrubber_track_mtrl_alpha = 2130837564;

			// aapt resource value: 0x7f02003d
			public const int abc_seekbar_thumb_material = 2130837565;

			// aapt resource value: 0x7f02003e
			public const int abc_seekbar_tick_mark_material = 2130837566;

			// aapt resource value: 0x7f02003f
			public const int abc_seekbar_track_material = 2130837567;

			// aapt resource value: 0x7f020040
			public const int abc_spinner_mtrl_am_alpha = 2130837568;

			// aapt resource value: 0x7f020041
			public const int abc_spinner_textfield_background_material = 2130837569;

			// aapt resource value: 0x7f020042
			public const int abc_switch_thumb_material = 2130837570;

			// aapt resource value: 0x7f020043
			public const int abc_switch_track_mtrl_alpha = 2130837571;

			// aapt resource value: 0x7f020044
			public const int abc_tab_indicator_material = 2130837572;

			// aapt resource value: 0x7f020045
			public const int abc_tab_indicator_mtrl_alpha = 2130837573;

			// aapt resource value: 0x7f020046
			public const int abc_text_cursor_material = 2130837574;

			// aapt resource value: 0x7f020047
			public const int abc_text_select_handle_left_mtrl_dark = 2130837575;

			// aapt resource value: 0x7f020048
			public const int abc_text_select_handle_left_mtrl_light = 2130837576;

			// aapt resource value: 0x7f020049
			public const int abc_text_select_handle_middle_mtrl_dark = 2130837577;

			// aapt resource value: 0x7f02004a
			public const int abc_text_select_handle_middle_mtrl_light = 2130837578;

			// aapt resource value: 0x7f02004b
			public const int abc_text_select_handle_right_mtrl_dark = 2130837579;

			// aapt resource value: 0x7f02004c
			public const int abc_text_select_handle_right_mtrl_light = 2130837580;

			// aapt resource value: 0x7f02004d
			public const int abc_textfield_activated_mtrl_alpha = 2130837581;

			// aapt resource value: 0x7f02004e
			public const int abc_textfield_default_mtrl_alpha = 2130837582;

			// aapt resource value: 0x7f02004f
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837583;

			// aapt resource value: 0x7f020050
			public const int abc_textfield_search_default_mtrl_alpha = 2130837584;

			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_material = 2130837585;

			// aapt resource value: 0x7f020052
			public const int abc_vector_test = 2130837586;

			// aapt resource value: 0x7f020053
			public const int add_location_screen_header = 2130837587;

			// aapt resource value: 0x7f020054
			public const int assist = 2130837588;

			// aapt resource value: 0x7f020055
			public const int assist_battery_high = 2130837589;

			// aapt resource value: 0x7f020056
			public const int assist_battery_low = 2130837590;

			// aapt resource value: 0x7f020057
			public const int assist_battery_med = 2130837591;

			// aapt resource value: 0x7f020058
			public const int assist_battery_off = 2130837592;

			// aapt resource value: 0x7f020059
			public const int assist_button_audible_signals = 2130837593;

			// aapt resource value: 0x7f02005a
			public const int assist_button_daily_check = 2130837594;

			// aapt resource value: 0x7f02005b
			public const int assist_button_datalog = 2130837595;

			// aapt resource value: 0x7f02005c
			public const int assist_button_get_started = 2130837596;

			// aapt resource value: 0x7f02005d
			public const int assist_button_locate_device = 2130837597;

			// aapt resource value: 0x7f02005e
			public const int assist_button_manage_locations = 2130837598;

			// aapt resource value: 0x7f02005f
			public const int assist_button_notifications = 2130837599;

			// aapt resource value: 0x7f020060
			public const int assist_button_sp_info = 2130837600;

			// aapt resource value: 0x7f020061
			public const int assist_button_support = 2130837601;

			// aapt resource value: 0x7f020062
			public const int assist_button_troubleshooting = 2130837602;

			// aapt resource value: 0x7f020063
			public const int assist_button_visual_indicators = 2130837603;

			// aapt resource value: 0x7f020064
			public const int assist_get_started = 2130837604;

			// aapt resource value: 0x7f020065
			public const int assist_wireless = 2130837605;

			// aapt resource value: 0x7f020066
			public const int audible_signals_screen_header = 2130837606;

			// aapt resource value: 0x7f020067
			public const int avd_hide_password = 2130837607;

			// aapt resource value: 0x7f02015e
			public const int avd_hide_password_1 = 2130837854;

			// aapt resource value: 0x7f02015f
			public const int avd_hide_password_2 = 2130837855;

			// aapt resource value: 0x7f020160
			public const int avd_hide_password_3 = 2130837856;

			// aapt resource value: 0x7f020068
			public const int avd_show_password = 2130837608;

			// aapt resource value: 0x7f020161
			public const int avd_show_password_1 = 2130837857;

			// aapt resource value: 0x7f020162
			public const int avd_show_password_2 = 2130837858;

			// aapt resource value: 0x7f020163
			public const int avd_show_password_3 = 2130837859;

			// aapt resource value: 0x7f020069
			public const int back_button = 2130837609;

			// aapt resource value: 0x7f02006a
			public const int bass_and_treble_reset = 2130837610;

			// aapt resource value: 0x7f02006b
			public const int bass_and_treble_reset_pressed = 2130837611;

			// aapt resource value: 0x7f02006c
			public const int bass_and_treble_undo = 2130837612;

			// aapt resource value: 0x7f02006d
			public const int bass_and_treble_undo_pressed = 2130837613;

			// aapt resource value: 0x7f02006e
			public const int bass_treble_screen_header = 2130837614;

			// aapt resource value: 0x7f02006f
			public const int Border = 2130837615;

			// aapt resource value: 0x7f020070
			public const int CancelButton = 2130837616;

			// aapt resource value: 0x7f020071
			public const int CapsuleShapedButton = 2130837617;

			// aapt resource value: 0x7f020072
			public const int CapsuleShapedYellowBorderButton = 2130837618;

			// aapt resource value: 0x7f020073
			public const int ClickableRowBackground = 2130837619;

			// aapt resource value: 0x7f020074
			public const int ClickableSettingsItemBackground = 2130837620;

			// aapt resource value: 0x7f020075
			public const int callano_family = 2130837621;

			// aapt resource value: 0x7f020076
			public const int callano_family_header_icon = 2130837622;

			// aapt resource value: 0x7f020077
			public const int callano_family_icon = 2130837623;

			// aapt resource value: 0x7f020078
			public const int callano_family_logo = 2130837624;

			// aapt resource value: 0x7f020079
			public const int common_full_open_on_phone = 2130837625;

			// aapt resource value: 0x7f02007a
			public const int common_google_signin_btn_icon_dark = 2130837626;

			// aapt resource value: 0x7f02007b
			public const int common_google_signin_btn_icon_dark_disabled = 2130837627;

			// aapt resource value: 0x7f02007c
			public const int common_google_signin_btn_icon_dark_focused = 2130837628;

			// aapt resource value: 0x7f02007d
			public const int common_google_signin_btn_icon_dark_normal = 2130837629;

			// aapt resource value: 0x7f02007e
			public const int common_google_signin_btn_icon_dark_pressed = 2130837630;

			// aapt resource value: 0x7f02007f
			public const int common_google_signin_btn_icon_light = 2130837631;

			// aapt resource value: 0x7f020080
			public const int common_google_signin_btn_icon_light_disabled = 2130837632;

			// aapt resource value: 0x7f020081
			public const int common_google_signin_btn_icon_light_focused = 2130837633;

			// aapt resource value: 0x7f020082
			public const int common_google_signin_btn_icon_light_normal = 2130837634;

			// aapt resource value: 0x7f020083
			public const int common_google_signin_btn_icon_light_pressed = 2130837635;

			// aapt resource value: 0x7f020084
			public const int common_google_signin_btn_text_dark = 2130837636;

			// aapt resource value: 0x7f020085
			public const int common_google_signin_btn_text_dark_disabled = 2130837637;

			// aapt resource value: 0x7f020086
			public const int common_google_signin_btn_text_dark_focused = 2130837638;

			// aapt resource value: 0x7f020087
			public const int common_google_signin_btn_text_dark_normal = 2130837639;

			// aapt resource value: 0x7f020088
			public const int common_google_signin_btn_text_dark_pressed = 2130837640;

			// aapt resource value: 0x7f020089
			public const int common_google_signin_btn_text_light = 2130837641;

			// aapt resource value: 0x7f02008a
			public const int common_google_signin_btn_text_light_disabled = 2130837642;

			// aapt resource value: 0x7f02008b
			public const int common_google_signin_btn_text_light_focused = 2130837643;

			// aapt resource value: 0x7f02008c
			public const int common_google_signin_btn_text_light_normal = 2130837644;

			// aapt resource value: 0x7f02008d
			public const int common_google_signin_btn_text_light_pressed = 2130837645;

			// aapt resource value: 0x7f02008e
			public const int common_ic_googleplayservices = 2130837646;

			// aapt resource value: 0x7f02008f
			public const int connect_done_small = 2130837647;

			// aapt resource value: 0x7f020090
			public const int connect_spinner = 2130837648;

			// aapt resource value: 0x7f020091
			public const int connect_spinner_small = 2130837649;

			// aapt resource value: 0x7f020092
			public const int customer_service = 2130837650;

			// aapt resource value: 0x7f020093
			public const int customer_service_header_icon = 2130837651;

			// aapt resource value: 0x7f020094
			public const int daily_check_disconnected_icon = 2130837652;

			// aapt resource value: 0x7f020095
			public const int daily_check_screen_bass_treble_icon = 2130837653;

			// aapt resource value: 0x7f020096
			public const int daily_check_screen_battery_100percent = 2130837654;

			// aapt resource value: 0x7f020097
			public const int daily_check_screen_battery_10percent = 2130837655;

			// aapt resource value: 0x7f020098
			public const int daily_check_screen_battery_20percent = 2130837656;

			// aapt resource value: 0x7f020099
			public const int daily_check_screen_battery_30percent = 2130837657;

			// aapt resource value: 0x7f02009a
			public const int daily_check_screen_battery_40percent = 2130837658;

			// aapt resource value: 0x7f02009b
			public const int daily_check_screen_battery_50percent = 2130837659;

			// aapt resource value: 0x7f02009c
			public const int daily_check_screen_battery_60percent = 2130837660;

			// aapt resource value: 0x7f02009d
			public const int daily_check_screen_battery_70percent = 2130837661;

			// aapt resource value: 0x7f02009e
			public const int daily_check_screen_battery_80percent = 2130837662;

			// aapt resource value: 0x7f02009f
			public const int daily_check_screen_battery_90percent = 2130837663;

			// aapt resource value: 0x7f0200a0
			public const int daily_check_screen_bluetooth_icon = 2130837664;

			// aapt resource value: 0x7f0200a1
			public const int daily_check_screen_bluetooth_off_cross = 2130837665;

			// aapt resource value: 0x7f0200a2
			public const int daily_check_screen_bluetooth_on_tick = 2130837666;

			// aapt resource value: 0x7f0200a3
			public const int daily_check_screen_everyday_program = 2130837667;

			// aapt resource value: 0x7f0200a4
			public const int daily_check_screen_header = 2130837668;

			// aapt resource value: 0x7f0200a5
			public const int daily_check_screen_music_program = 2130837669;

			// aapt resource value: 0x7f0200a6
			public const int daily_check_screen_noise_program = 2130837670;

			// aapt resource value: 0x7f0200a7
			public const int daily_check_screen_outdoor_program = 2130837671;

			// aapt resource value: 0x7f0200a8
			public const int daily_check_screen_streaming_program = 2130837672;

			// aapt resource value: 0x7f0200a9
			public const int daily_check_screen_superpower_clipon_program = 2130837673;

			// aapt resource value: 0x7f0200aa
			public const int daily_check_screen_superpower_other_ear_program = 2130837674;

			// aapt resource value: 0x7f0200ab
			public const int daily_check_screen_superpower_same_ear_program = 2130837675;

			// aapt resource value: 0x7f0200ac
			public const int daily_check_screen_user_program = 2130837676;

			// aapt resource value: 0x7f0200ad
			public const int daily_check_screen_volume_icon = 2130837677;

			// aapt resource value: 0x7f0200ae
			public const int design_bottom_navigation_item_background = 2130837678;

			// aapt resource value: 0x7f0200af
			public const int design_fab_background = 2130837679;

			// aapt resource value: 0x7f0200b0
			public const int design_ic_visibility = 2130837680;

			// aapt resource value: 0x7f0200b1
			public const int design_ic_visibility_off = 2130837681;

			// aapt resource value: 0x7f0200b2
			public const int design_password_eye = 2130837682;

			// aapt resource value: 0x7f0200b3
			public const int design_snackbar_background = 2130837683;

			// aapt resource value: 0x7f0200b4
			public const int edit_program_add_location = 2130837684;

			// aapt resource value: 0x7f0200b5
			public const int edit_program_bass_treble = 2130837685;

			// aapt resource value: 0x7f0200b6
			public const int header_logo = 2130837686;

			// aapt resource value: 0x7f0200b7
			public const int header_logo_demo = 2130837687;

			// aapt resource value: 0x7f0200b8
			public const int header_notifications = 2130837688;

			// aapt resource value: 0x7f0200b9
			public const int header_settings = 2130837689;

			// aapt resource value: 0x7f0200ba
			public const int header_settings_pressed = 2130837690;

			// aapt resource value: 0x7f0200bb
			public const int header_start_screen_assist = 2130837691;

			// aapt resource value: 0x7f0200bc
			public const int header_start_screen_assist_enable = 2130837692;

			// aapt resource value: 0x7f0200bd
			public const int header_start_screen_programs = 2130837693;

			// aapt resource value: 0x7f0200be
			public const int header_start_screen_programs_enable = 2130837694;

			// aapt resource value: 0x7f0200bf
			public const int header_start_screen_volume = 2130837695;

			// aapt resource value: 0x7f0200c0
			public const int header_start_screen_volume_enable = 2130837696;

			// aapt resource value: 0x7f0200c1
			public const int hockeyapp_btn_background = 2130837697;

			// aapt resource value: 0x7f0200c2
			public const int horizontal_dot_divider = 2130837698;

			// aapt resource value: 0x7f0200c3
			public const int horizontal_dots_pattern = 2130837699;

			// aapt resource value: 0x7f0200c4
			public const int ic_icon = 2130837700;

			// aapt resource value: 0x7f0200c5
			public const int Icon = 2130837701;

			// aapt resource value: 0x7f0200c6
			public const int Icon60_3x = 2130837702;

			// aapt resource value: 0x7f0200c7
			public const int icon_cancel = 2130837703;

			// aapt resource value: 0x7f0200c8
			public const int icon_cancel_pressed = 2130837704;

			// aapt resource value: 0x7f0200c9
			public const int icon_checkbox_off = 2130837705;

			// aapt resource value: 0x7f0200ca
			public const int icon_checkbox_on = 2130837706;

			// aapt resource value: 0x7f0200cb
			public const int icon_edit = 2130837707;

			// aapt resource value: 0x7f0200cc
			public const int icon_ok = 2130837708;

			// aapt resource value: 0x7f0200cd
			public const int icon_ok_pressed = 2130837709;

			// aapt resource value: 0x7f0200ce
			public const int icon_trashcan = 2130837710;

			// aapt resource value: 0x7f0200cf
			public const int legend_everyday = 2130837711;

			// aapt resource value: 0x7f0200d0
			public const int LinkUnlinkCheckControl = 2130837712;

			// aapt resource value: 0x7f0200d1
			public const int list_divider_gray = 2130837713;

			// aapt resource value: 0x7f0200d2
			public const int ListItemGrayBackground = 2130837714;

			// aapt resource value: 0x7f0200d3
			public const int locate_device_help = 2130837715;

			// aapt resource value: 0x7f0200d4
			public const int locate_device_help_pressed = 2130837716;

			// aapt resource value: 0x7f0200d5
			public const int locate_device_levels = 2130837717;

			// aapt resource value: 0x7f0200d6
			public const int locate_device_levels_pressed = 2130837718;

			// aapt resource value: 0x7f0200d7
			public const int locate_device_map = 2130837719;

			// aapt resource value: 0x7f0200d8
			public const int locate_device_map_pressed = 2130837720;

			// aapt resource value: 0x7f0200d9
			public const int locate_device_screen_header = 2130837721;

			// aapt resource value: 0x7f0200da
			public const int locate_device_screen_location_pin = 2130837722;

			// aapt resource value: 0x7f0200db
			public const int LocateDeviceButton = 2130837723;

			// aapt resource value: 0x7f0200dc
			public const int LocateDeviceHelpButton = 2130837724;

			// aapt resource value: 0x7f0200dd
			public const int LocateDeviceLevelsButton = 2130837725;

			// aapt resource value: 0x7f0200de
			public const int MuteUnmuteCheckControl = 2130837726;

			// aapt resource value: 0x7f0200df
			public const int navigate_back_button = 2130837727;

			// aapt resource value: 0x7f0200e0
			public const int navigation_empty_icon = 2130837728;

			// aapt resource value: 0x7f0200e1
			public const int notification_action_background = 2130837729;

			// aapt resource value: 0x7f0200e2
			public const int notification_bg = 2130837730;

			// aapt resource value: 0x7f0200e3
			public const int notification_bg_low = 2130837731;

			// aapt resource value: 0x7f0200e4
			public const int notification_bg_low_normal = 2130837732;

			// aapt resource value: 0x7f0200e5
			public const int notification_bg_low_pressed = 2130837733;

			// aapt resource value: 0x7f0200e6
			public const int notification_bg_normal = 2130837734;

			// aapt resource value: 0x7f0200e7
			public const int notification_bg_normal_pressed = 2130837735;

			// aapt resource value: 0x7f0200e8
			public const int notification_icon_background = 2130837736;

			// aapt resource value: 0x7f02015c
			public const int notification_template_icon_bg = 2130837852;

			// aapt resource value: 0x7f02015d
			public const int notification_template_icon_low_bg = 2130837853;

			// aapt resource value: 0x7f0200e9
			public const int notification_tile_bg = 2130837737;

			// aapt resource value: 0x7f0200ea
			public const int notification_white_smart_app_icon = 2130837738;

			// aapt resource value: 0x7f0200eb
			public const int notify_panel_notification_icon_bg = 2130837739;

			// aapt resource value: 0x7f0200ec
			public const int OkButton = 2130837740;

			// aapt resource value: 0x7f0200ed
			public const int OvalButton = 2130837741;

			// aapt resource value: 0x7f0200ee
			public const int pairing_screen_connection_failed = 2130837742;

			// aapt resource value: 0x7f0200ef
			public const int pairing_screen_missing_sp = 2130837743;

			// aapt resource value: 0x7f0200f0
			public const int pairing_screen_no_sp_found = 2130837744;

			// aapt resource value: 0x7f0200f1
			public const int pairing_screen_ok = 2130837745;

			// aapt resource value: 0x7f0200f2
			public const int pairing_screen_redo = 2130837746;

			// aapt resource value: 0x7f0200f3
			public const int pairing_screen_restart_sound_processor = 2130837747;

			// aapt resource value: 0x7f0200f4
			public const int pairing_screen_tick = 2130837748;

			// aapt resource value: 0x7f0200f5
			public const int personalise_edit_program_screen_header = 2130837749;

			// aapt resource value: 0x7f0200f6
			public const int personalise_screen_program_plus_icon = 2130837750;

			// aapt resource value: 0x7f0200f7
			public const int program_edit_button_arrow = 2130837751;

			// aapt resource value: 0x7f0200f8
			public const int program_icon_0_off = 2130837752;

			// aapt resource value: 0x7f0200f9
			public const int program_icon_0_on = 2130837753;

			// aapt resource value: 0x7f0200fa
			public const int program_icon_1_off = 2130837754;

			// aapt resource value: 0x7f0200fb
			public const int program_icon_1_on = 2130837755;

			// aapt resource value: 0x7f0200fc
			public const int program_icon_2_off = 2130837756;

			// aapt resource value: 0x7f0200fd
			public const int program_icon_2_on = 2130837757;

			// aapt resource value: 0x7f0200fe
			public const int program_icon_3_off = 2130837758;

			// aapt resource value: 0x7f0200ff
			public const int program_icon_3_on = 2130837759;

			// aapt resource value: 0x7f020100
			public const int program_icon_4_off = 2130837760;

			// aapt resource value: 0x7f020101
			public const int program_icon_4_on = 2130837761;

			// aapt resource value: 0x7f020102
			public const int program_icon_5_off = 2130837762;

			// aapt resource value: 0x7f020103
			public const int program_icon_5_on = 2130837763;

			// aapt resource value: 0x7f020104
			public const int program_icon_6_off = 2130837764;

			// aapt resource value: 0x7f020105
			public const int program_icon_6_on = 2130837765;

			// aapt resource value: 0x7f020106
			public const int program_icon_7_off = 2130837766;

			// aapt resource value: 0x7f020107
			public const int program_icon_7_on = 2130837767;

			// aapt resource value: 0x7f020108
			public const int program_icon_8_off = 2130837768;

			// aapt resource value: 0x7f020109
			public const int program_icon_8_on = 2130837769;

			// aapt resource value: 0x7f02010a
			public const int program_icon_9_off = 2130837770;

			// aapt resource value: 0x7f02010b
			public const int program_icon_9_on = 2130837771;

			// aapt resource value: 0x7f02010c
			public const int program_selection_add = 2130837772;

			// aapt resource value: 0x7f02010d
			public const int program_selection_add_button = 2130837773;

			// aapt resource value: 0x7f02010e
			public const int program_selection_add_pressed = 2130837774;

			// aapt resource value: 0x7f02010f
			public const int program_selection_edit = 2130837775;

			// aapt resource value: 0x7f020110
			public const int program_selection_edit_button = 2130837776;

			// aapt resource value: 0x7f020111
			public const int program_selection_edit_pressed = 2130837777;

			// aapt resource value: 0x7f020112
			public const int programs_screen_add_program = 2130837778;

			// aapt resource value: 0x7f020113
			public const int ProgramWrapItemCheckControl = 2130837779;

			// aapt resource value: 0x7f020114
			public const int regulatory_icon_ce0086 = 2130837780;

			// aapt resource value: 0x7f020115
			public const int regulatory_icon_manufacturer = 2130837781;

			// aapt resource value: 0x7f020116
			public const int regulatory_icon_ref = 2130837782;

			// aapt resource value: 0x7f020117
			public const int regulatory_icon_rx_only = 2130837783;

			// aapt resource value: 0x7f020118
			public const int regulatory_icon_user_manual = 2130837784;

			// aapt resource value: 0x7f020119
			public const int ResetButton = 2130837785;

			// aapt resource value: 0x7f02011a
			public const int rounded_corners_bg = 2130837786;

			// aapt resource value: 0x7f02011b
			public const int rounded_corners_yellow_bg = 2130837787;

			// aapt resource value: 0x7f02011c
			public const int RoundedCornersRectangleButton = 2130837788;

			// aapt resource value: 0x7f02011d
			public const int selectable_yellow_background = 2130837789;

			// aapt resource value: 0x7f02011e
			public const int settings_screen_header = 2130837790;

			// aapt resource value: 0x7f02011f
			public const int SettingsButton = 2130837791;

			// aapt resource value: 0x7f020120
			public const int slider_knob = 2130837792;

			// aapt resource value: 0x7f020121
			public const int slider_knob_active = 2130837793;

			// aapt resource value: 0x7f020122
			public const int slider_knob_small_streaming = 2130837794;

			// aapt resource value: 0x7f020123
			public const int slider_knob_small_streaming_active = 2130837795;

			// aapt resource value: 0x7f020124
			public const int slider_knob_streaming = 2130837796;

			// aapt resource value: 0x7f020125
			public const int slider_knob_streaming_active = 2130837797;

			// aapt resource value: 0x7f020126
			public const int slider_link_off = 2130837798;

			// aapt resource value: 0x7f020127
			public const int slider_link_on = 2130837799;

			// aapt resource value: 0x7f020128
			public const int slider_mute_off = 2130837800;

			// aapt resource value: 0x7f020129
			public const int slider_mute_on = 2130837801;

			// aapt resource value: 0x7f02012a
			public const int start_background = 2130837802;

			// aapt resource value: 0x7f02012b
			public const int streaming_notification = 2130837803;

			// aapt resource value: 0x7f02012c
			public const int support_button_customer_service = 2130837804;

			// aapt resource value: 0x7f02012d
			public const int support_question_mark = 2130837805;

			// aapt resource value: 0x7f02012e
			public const int support_screen_header = 2130837806;

			// aapt resource value: 0x7f02012f
			public const int swipe_arrow = 2130837807;

			// aapt resource value: 0x7f020130
			public const int system_info_screen_header = 2130837808;

			// aapt resource value: 0x7f020131
			public const int system_info_screenbaha_5_sp_icon = 2130837809;

			// aapt resource value: 0x7f020132
			public const int tooltip_frame_dark = 2130837810;

			// aapt resource value: 0x7f020133
			public const int tooltip_frame_light = 2130837811;

			// aapt resource value: 0x7f020134
			public const int troubleshooting_screen_header = 2130837812;

			// aapt resource value: 0x7f020135
			public const int tutorial_add_location = 2130837813;

			// aapt resource value: 0x7f020136
			public const int tutorial_add_location_map = 2130837814;

			// aapt resource value: 0x7f020137
			public const int tutorial_assist = 2130837815;

			// aapt resource value: 0x7f020138
			public const int tutorial_assist_audible_signals = 2130837816;

			// aapt resource value: 0x7f020139
			public const int tutorial_assist_callano_family = 2130837817;

			// aapt resource value: 0x7f02013a
			public const int tutorial_assist_daily_check = 2130837818;

			// aapt resource value: 0x7f02013b
			public const int tutorial_assist_get_started = 2130837819;

			// aapt resource value: 0x7f02013c
			public const int tutorial_assist_locate_device = 2130837820;

			// aapt resource value: 0x7f02013d
			public const int tutorial_assist_system_info = 2130837821;

			// aapt resource value: 0x7f02013e
			public const int tutorial_assist_visual_indicators = 2130837822;

			// aapt resource value: 0x7f02013f
			public const int tutorial_assist_visual_signals = 2130837823;

			// aapt resource value: 0x7f020140
			public const int tutorial_audible_signals = 2130837824;

			// aapt resource value: 0x7f020141
			public const int tutorial_bass_treble = 2130837825;

			// aapt resource value: 0x7f020142
			public const int tutorial_connecting = 2130837826;

			// aapt resource value: 0x7f020143
			public const int tutorial_daily_check = 2130837827;

			// aapt resource value: 0x7f020144
			public const int tutorial_get_started = 2130837828;

			// aapt resource value: 0x7f020145
			public const int tutorial_locate_device = 2130837829;

			// aapt resource value: 0x7f020146
			public const int tutorial_locate_device_map = 2130837830;

			// aapt resource value: 0x7f020147
			public const int tutorial_locate_device_search_pattern = 2130837831;

			// aapt resource value: 0x7f020148
			public const int tutorial_navigation = 2130837832;

			// aapt resource value: 0x7f020149
			public const int tutorial_notifications = 2130837833;

			// aapt resource value: 0x7f02014a
			public const int tutorial_pairing = 2130837834;

			// aapt resource value: 0x7f02014b
			public const int tutorial_personalise_1 = 2130837835;

			// aapt resource value: 0x7f02014c
			public const int tutorial_personalise_2 = 2130837836;

			// aapt resource value: 0x7f02014d
			public const int tutorial_placeholder = 2130837837;

			// aapt resource value: 0x7f02014e
			public const int tutorial_play_video_button = 2130837838;

			// aapt resource value: 0x7f02014f
			public const int tutorial_program = 2130837839;

			// aapt resource value: 0x7f020150
			public const int tutorial_programs = 2130837840;

			// aapt resource value: 0x7f020151
			public const int tutorial_support_customer_service = 2130837841;

			// aapt resource value: 0x7f020152
			public const int tutorial_support_get_started = 2130837842;

			// aapt resource value: 0x7f020153
			public const int tutorial_support_notifications = 2130837843;

			// aapt resource value: 0x7f020154
			public const int tutorial_support_troubleshooting = 2130837844;

			// aapt resource value: 0x7f020155
			public const int tutorial_system_info = 2130837845;

			// aapt resource value: 0x7f020156
			public const int tutorial_volume = 2130837846;

			// aapt resource value: 0x7f020157
			public const int UndoButton = 2130837847;

			// aapt resource value: 0x7f020158
			public const int vertical_dot_divider = 2130837848;

			// aapt resource value: 0x7f020159
			public const int visual_indicators_screen_header = 2130837849;

			// aapt resource value: 0x7f02015a
			public const int white_link_arrow = 2130837850;

			// aapt resource value: 0x7f02015b
			public const int WhiteButton = 2130837851;

			// aapt resource value: 0x7f020164
			public const int alarms_screen_header = 2130837860;

			// aapt resource value: 0x7f020165
			public const int bannerCompatibilityChecks = 2130837861;

			// aapt resource value: 0x7f020166
			public const int bannerFirstTimeCustomerService = 2130837862;

			// aapt resource value: 0x7f020167
			public const int bannerFirstTimeJoinCallanoFamily = 2130837863;

			// aapt resource value: 0x7f020168
			public const int close = 2130837864;

			// aapt resource value: 0x7f020169
			public const int connection_screen_header = 2130837865;

			// aapt resource value: 0x7f02016a
			public const int dailycheck_screen_header = 2130837866;

			// aapt resource value: 0x7f02016b
			public const int icon = 2130837867;

			// aapt resource value: 0x7f02016c
			public const int layout_nav_bottom_button_assist = 2130837868;

			// aapt resource value: 0x7f02016d
			public const int layout_nav_bottom_button_assist_selected = 2130837869;

			// aapt resource value: 0x7f02016e
			public const int layout_nav_bottom_button_program = 2130837870;

			// aapt resource value: 0x7f02016f
			public const int layout_nav_bottom_button_program_selected = 2130837871;

			// aapt resource value: 0x7f020170
			public const int layout_nav_bottom_button_volume = 2130837872;

			// aapt resource value: 0x7f020171
			public const int layout_nav_bottom_button_volume_selected = 2130837873;

			// aapt resource value: 0x7f020172
			public const int locate_screen_header = 2130837874;

			// aapt resource value: 0x7f020173
			public const int melody_screen_header = 2130837875;

			// aapt resource value: 0x7f020174
			public const int textview_border = 2130837876;

			// aapt resource value: 0x7f020175
			public const int tutorial_screen_header = 2130837877;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int ALT = 2131492927;
			
			public const int ArrowAndHelpTextLayout = 2131493078;
			
			public const int BilateralOneConnectedOneNotDetected = 2131493126;
			
			public const int BilateralOneConnectedOneNotPaired = 2131493128;
			
			public const int BilateralOneNotPairedOneNotDetected = 2131493127;
			
			public const int BluetoothStateLayout = 2131493105;
			
			public const int BluetoothStateText = 2131493106;
			
			public const int BluetoothUserDisplayLayout = 2131493123;
			
			public const int CTRL = 2131492928;
			
			public const int ConnectStateLayout = 2131493118;
			
			public const int ConnectText = 2131493121;
			
			public const int CustomerService = 2131493203;
			
			public const int CustomerServiceCompatibility = 2131493202;
			
			public const int CustomerServiceContainer = 2131493074;
			
			public const int DemoButton = 2131493248;
			
			public const int DescriptionText = 2131493244;
			
			public const int DetectStateLayout = 2131493113;
			
			public const int DetectText = 2131493116;
			
			public const int DetectUserInformationLayout = 2131493125;
			
			public const int DisplayConnectionStateText = 2131493103;
			
			public const int DividerBluetoothPair = 2131493107;
			
			public const int DividerDetectConnect = 2131493117;
			
			public const int DividerPairDetect = 2131493112;
			
			public const int FUNCTION = 2131492929;
			
			public const int FirstDivider = 2131493104;
			
			public const int Header = 2131493071;
			
			public const int HeaderLayout = 2131493086;
			
			public const int HeaderWithBackButton = 2131493102;
			
			public const int LastDivider = 2131493122;
			
			public const int LeftConnectIcon = 2131493119;
			
			public const int LeftDetectIcon = 2131493114;
			
			public const int LeftMute = 2131493295;
			
			public const int LeftPairStateIcon = 2131493109;
			
			public const int LeftStreamMute = 2131493298;
			
			public const int Line = 2131493096;
			
			public const int LinkHolder = 2131493290;
			
			public const int LinkUnlinkControl = 2131493291;
			
			public const int META = 2131492930;
			
			public const int MvvmCrossTagId = 2131492893;
			
			public const int MvxBindingTagUnique = 2131492894;
			
			public const int PairButton = 2131493245;
			
			public const int PairStateLayout = 2131493108;
			
			public const int PairStateText = 2131493111;
			
			public const int PairUserDisplayLayout = 2131493124;
			
			public const int PrivacyLink = 2131493097;
			
			public const int RestartSoundProcessor = 2131493247;
			
			public const int RestartSoundProcessorLayout = 2131493246;
			
			public const int RightConnectIcon = 2131493120;
			
			public const int RightDetectIcon = 2131493115;
			
			public const int RightMute = 2131493302;
			
			public const int RightPairStateIcon = 2131493110;
			
			public const int RightStreamMute = 2131493305;
			
			public const int SHIFT = 2131492931;
			
			public const int SYM = 2131492932;
			
			public const int SliderLeft = 2131493294;
			
			public const int SliderLeftHolder = 2131493293;
			
			public const int SliderRight = 2131493301;
			
			public const int SliderRightHolder = 2131493300;
			
			public const int StreamSliderLeft = 2131493297;
			
			public const int StreamSliderLeftHolder = 2131493296;
			
			public const int StreamSliderRight = 2131493304;
			
			public const int StreamSliderRightHolder = 2131493303;
			
			public const int VolumeLeft = 2131493292;
			
			public const int VolumeRight = 2131493299;
			
			public const int aboutWebView = 2131493019;
			
			public const int action0 = 2131493175;
			
			public const int action_bar = 2131493004;
			
			public const int action_bar_activity_content = 2131492865;
			
			public const int action_bar_container = 2131493003;
			
			public const int action_bar_root = 2131492999;
			
			public const int action_bar_spinner = 2131492866;
			
			public const int action_bar_subtitle = 2131492971;
			
			public const int action_bar_title = 2131492970;
			
			public const int action_container = 2131493172;
			
			public const int action_context_bar = 2131493005;
			
			public const int action_divider = 2131493179;
			
			public const int action_image = 2131493173;
			
			public const int action_menu_divider = 2131492867;
			
			public const int action_menu_presenter = 2131492868;
			
			public const int action_mode_bar = 2131493001;
			
			public const int action_mode_bar_stub = 2131493000;
			
			public const int action_mode_close_button = 2131492972;
			
			public const int action_text = 2131493174;
			
			public const int actions = 2131493188;
			
			public const int activity_chooser_view_content = 2131492973;
			
			public const int add = 2131492916;
			
			public const int adjust_height = 2131492900;
			
			public const int adjust_width = 2131492901;
			
			public const int alertBar = 2131493191;
			
			public const int alertTitle = 2131492992;
			
			public const int all = 2131492958;
			
			public const int always = 2131492933;
			
			public const int arrow = 2131493157;
			
			public const int assistButtonContainer = 2131493020;
			
			public const int assistCallanoFamilyButton = 2131493021;
			
			public const int async = 2131492962;
			
			public const int auto = 2131492905;
			
			public const int beginning = 2131492924;
			
			public const int blocking = 2131492963;
			
			public const int bluetoothStatus = 2131493023;
			
			public const int bottom = 2131492938;
			
			public const int bottomPanel = 2131493038;
			
			public const int buttonAbout = 2131493258;
			
			public const int buttonAddLocation = 2131493229;
			
			public const int buttonAddLocationCancel = 2131493162;
			
			public const int buttonCancel = 2131493036;
			
			public const int buttonCloseSettings = 2131493249;
			
			public const int buttonDeleteLocation = 2131493049;
			
			public const int buttonDeleteProgram = 2131493232;
			
			public const int buttonDoRefit = 2131493243;
			
			public const int buttonEditLocation = 2131493051;
			
			public const int buttonNavigateBack = 2131493046;
			
			public const int buttonOpenBassAndTreble = 2131493226;
			
			public const int buttonOpenLocateDeviceOnLevelView = 2131493276;
			
			public const int buttonOpenLocateDeviceOnMapView = 2131493275;
			
			public const int buttonOpenLocateDeviceTutorialView = 2131493277;
			
			public const int buttonPair = 2131493070;
			
			public const int buttonPanel = 2131492979;
			
			public const int buttonPersonalize = 2131493238;
			
			public const int buttonPrivacy = 2131493255;
			
			public const int buttonRedoPairingDefault = 2131493200;
			
			public const int buttonRedoPairingFirmwareCompability = 2131493201;
			
			public const int buttonRefitDone = 2131493241;
			
			public const int buttonRegulatory = 2131493261;
			
			public const int buttonReset = 2131493042;
			
			public const int buttonSettings = 2131493168;
			
			public const int buttonSubmit = 2131493101;
			
			public const int buttonSupport = 2131493167;
			
			public const int buttonUndo = 2131493041;
			
			public const int button_add_response = 2131493142;
			
			public const int button_attachment = 2131493137;
			
			public const int button_login = 2131493147;
			
			public const int button_refresh = 2131493143;
			
			public const int button_send = 2131493138;
			
			public const int button_update = 2131493151;
			
			public const int cancel_action = 2131493176;
			
			public const int center = 2131492945;
			
			public const int centerTextView = 2131493160;
			
			public const int center_horizontal = 2131492946;
			
			public const int center_vertical = 2131492947;
			
			public const int chart = 2131493217;
			
			public const int checkbox = 2131492995;
			
			public const int chronometer = 2131493184;
			
			public const int clip_horizontal = 2131492954;
			
			public const int clip_vertical = 2131492955;
			
			public const int callanoFamilyBackground = 2131493088;
			
			public const int callanoFamilyButton = 2131493092;
			
			public const int callanoFamilyHelpText = 2131493093;
			
			public const int callanoFamilyIcon = 2131493094;
			
			public const int callanoFamilyLogo = 2131493091;
			
			public const int callanoFamilyLogoLayout = 2131493090;
			
			public const int callanoFamilyText = 2131493087;
			
			public const int callanoFamilyTitle = 2131493089;
			
			public const int collapseActionView = 2131492934;
			
			public const int connectDoneSmall = 2131493193;
			
			public const int connectText = 2131493195;
			
			public const int container = 2131493030;
			
			public const int containerForButton = 2131493199;
			
			public const int contentPanel = 2131492982;
			
			public const int coordinator = 2131493058;
			
			public const int currentValueTextView = 2131493054;
			
			public const int custom = 2131492989;
			
			public const int customPanel = 2131492988;
			
			public const int customerServiceBackgroundImage = 2131493073;
			
			public const int customerServiceButton = 2131493077;
			
			public const int customerServiceHelpText = 2131493081;
			
			public const int customerServiceSupportIcon = 2131493083;
			
			public const int customerServiceText = 2131493076;
			
			public const int customerServiceTitle = 2131493075;
			
			public const int dark = 2131492906;
			
			public const int decor_content_parent = 2131493002;
			
			public const int default_activity_button = 2131492976;
			
			public const int descritpion = 2131493242;
			
			public const int design_bottom_sheet = 2131493060;
			
			public const int design_menu_item_action_area = 2131493067;
			
			public const int design_menu_item_action_area_stub = 2131493066;
			
			public const int design_menu_item_text = 2131493065;
			
			public const int design_navigation_view = 2131493064;
			
			public const int disableHome = 2131492910;
			
			public const int dividerEveryDay = 2131493268;
			
			public const int dividerModel = 2131493208;
			
			public const int dividerSerialNumber = 2131493210;
			
			public const int dividerTotalUsage = 2131493213;
			
			public const int dropDownLayout = 2131493216;
			
			public const int editTextLocationName = 2131493163;
			
			public const int editTextProgramName = 2131493221;
			
			public const int edit_query = 2131493006;
			
			public const int end = 2131492925;
			
			public const int end_padder = 2131493190;
			
			public const int enterAlways = 2131492940;
			
			public const int enterAlwaysCollapsed = 2131492941;
			
			public const int exitUntilCollapsed = 2131492942;
			
			public const int expand_activities_button = 2131492974;
			
			public const int expanded_menu = 2131492994;
			
			public const int fill = 2131492956;
			
			public const int fill_horizontal = 2131492957;
			
			public const int fill_vertical = 2131492948;
			
			public const int @fixed = 2131492960;
			
			public const int footer = 2131493274;
			
			public const int forever = 2131492964;
			
			public const int ghost_view = 2131492874;
			
			public const int gridViewProgramLocations = 2131493029;
			
			public const int gridViewProgramSelectionLeft = 2131493234;
			
			public const int gridViewProgramSelectionRight = 2131493236;
			
			public const int header = 2131493045;
			
			public const int home = 2131492869;
			
			public const int homeAsUp = 2131492911;
			
			public const int horizontal = 2131492966;
			
			public const int hybrid = 2131492895;
			
			public const int icon = 2131492978;
			
			public const int icon_group = 2131493189;
			
			public const int icon_only = 2131492902;
			
			public const int ifRoom = 2131492935;
			
			public const int image = 2131492975;
			
			public const int imageLegend = 2131493265;
			
			public const int imageProcessor = 2131493206;
			
			public const int imageProgram = 2131493024;
			
			public const int imageProgramPlus = 2131493269;
			
			public const int imageView = 2131493271;
			
			public const int imageViewAddLocation = 2131493043;
			
			public const int imageViewBassAndTreble = 2131493224;
			
			public const int imageViewCallanoLogo = 2131493166;
			
			public const int imageViewPairingFailed = 2131493197;
			
			public const int imageViewSearching = 2131493069;
			
			public const int imageViewTitle = 2131493037;
			
			public const int info = 2131493185;
			
			public const int input_email = 2131493133;
			
			public const int input_message = 2131493135;
			
			public const int input_name = 2131493132;
			
			public const int input_password = 2131493146;
			
			public const int input_subject = 2131493134;
			
			public const int italic = 2131492965;
			
			public const int item_touch_helper_previous_elevation = 2131492864;
			
			public const int label_author = 2131493153;
			
			public const int label_date = 2131493154;
			
			public const int label_last_updated = 2131493140;
			
			public const int label_message = 2131493129;
			
			public const int label_text = 2131493155;
			
			public const int label_title = 2131493149;
			
			public const int label_version = 2131493150;
			
			public const int largeLabel = 2131493057;
			
			public const int layoutAddLocation = 2131493161;
			
			public const int layoutBassAndTreble = 2131493223;
			
			public const int layoutBehindDeleteButton = 2131493048;
			
			public const int layoutBehindImageAndLocationsControl = 2131493050;
			
			public const int layoutButtonSubmit = 2131493100;
			
			public const int layoutCancelSaveButtons = 2131493035;
			
			public const int layoutDeleteProgram = 2131493230;
			
			public const int layoutEveryDay = 2131493264;
			
			public const int layoutLeftSoundProcessor = 2131493280;
			
			public const int layoutLocationCellControl = 2131493047;
			
			public const int layoutProcessor = 2131493205;
			
			public const int layoutRightSoundProcessor = 2131493284;
			
			public const int layoutRssiLevel = 2131493053;
			
			public const int left = 2131492949;
			
			public const int leftRssiLevelControl = 2131493282;
			
			public const int leftSp = 2131493158;
			
			public const int levelContainer = 2131493278;
			
			public const int light = 2131492907;
			
			public const int line1 = 2131492887;
			
			public const int line3 = 2131492888;
			
			public const int linearLayout2 = 2131493072;
			
			public const int linearLayout4 = 2131493079;
			
			public const int linearLayout5 = 2131493082;
			
			public const int linearLayout6 = 2131493084;
			
			public const int linearLayoutPersonalizeButton = 2131493237;
			
			public const int listMode = 2131492908;
			
			public const int list_attachments = 2131493156;
			
			public const int list_feedback_messages = 2131493144;
			
			public const int list_item = 2131492977;
			
			public const int mainLayout = 2131493165;
			
			public const int mainPager = 2131493171;
			
			public const int mapContainer = 2131493288;
			
			public const int mapFragmentLocationEdit = 2131493164;
			
			public const int mapFragmentViewLocateDevice = 2131493289;
			
			public const int masked = 2131493307;
			
			public const int media_actions = 2131493178;
			
			public const int message = 2131493270;
			
			public const int middle = 2131492926;
			
			public const int mini = 2131492959;
			
			public const int multiply = 2131492917;
			
			public const int navigation_header_container = 2131493063;
			
			public const int never = 2131492936;
			
			public const int none = 2131492896;
			
			public const int normal = 2131492897;
			
			public const int notificationBar = 2131493169;
			
			public const int notification_background = 2131493187;
			
			public const int notification_main_column = 2131493181;
			
			public const int notification_main_column_container = 2131493180;
			
			public const int parallax = 2131492952;
			
			public const int parentPanel = 2131492981;
			
			public const int parent_matrix = 2131492875;
			
			public const int pin = 2131492953;
			
			public const int plusProgramsContainer = 2131493220;
			
			public const int privacyWebView = 2131493095;
			
			public const int programImageView = 2131493239;
			
			public const int programTextView = 2131493240;
			
			public const int programsContainer = 2131493219;
			
			public const int programsLayout = 2131493218;
			
			public const int progress_circular = 2131492870;
			
			public const int progress_horizontal = 2131492871;
			
			public const int radio = 2131492997;
			
			public const int radio_button_do_not_send = 2131493099;
			
			public const int radio_button_send = 2131493098;
			
			public const int relativeLayotUnpairSoundProcessors = 2131493262;
			
			public const int relativeLayout1 = 2131493080;
			
			public const int relativeLayoutAbout = 2131493256;
			
			public const int relativeLayoutDemoModeSetting = 2131493250;
			
			public const int relativeLayoutPrivacy = 2131493253;
			
			public const int relativeLayoutRegulatory = 2131493259;
			
			public const int right = 2131492950;
			
			public const int rightRssiLevelControl = 2131493286;
			
			public const int rightSp = 2131493159;
			
			public const int right_icon = 2131493186;
			
			public const int right_side = 2131493182;
			
			public const int runTutorialButton = 2131493033;
			
			public const int satellite = 2131492898;
			
			public const int save_image_matrix = 2131492876;
			
			public const int save_non_transition_alpha = 2131492877;
			
			public const int save_scale_type = 2131492878;
			
			public const int screen = 2131492918;
			
			public const int scroll = 2131492943;
			
			public const int scrollIndicatorDown = 2131492987;
			
			public const int scrollIndicatorUp = 2131492983;
			
			public const int scrollView = 2131492984;
			
			public const int scrollable = 2131492961;
			
			public const int search_badge = 2131493008;
			
			public const int search_bar = 2131493007;
			
			public const int search_button = 2131493009;
			
			public const int search_close_btn = 2131493014;
			
			public const int search_edit_frame = 2131493010;
			
			public const int search_go_btn = 2131493016;
			
			public const int search_mag_icon = 2131493011;
			
			public const int search_plate = 2131493012;
			
			public const int search_src_text = 2131493013;
			
			public const int search_voice_btn = 2131493017;
			
			public const int select_dialog_listview = 2131493018;
			
			public const int shortcut = 2131492996;
			
			public const int showCustom = 2131492912;
			
			public const int showHome = 2131492913;
			
			public const int showTitle = 2131492914;
			
			public const int sliderBass = 2131493039;
			
			public const int sliderKnobImageView = 2131493055;
			
			public const int sliderTreble = 2131493040;
			
			public const int sliding_tabs = 2131493170;
			
			public const int smallLabel = 2131493056;
			
			public const int snackbar_action = 2131493062;
			
			public const int snackbar_text = 2131493061;
			
			public const int snap = 2131492944;
			
			public const int spacer = 2131492980;
			
			public const int spinner = 2131493192;
			
			public const int split_action_bar = 2131492872;
			
			public const int src_atop = 2131492919;
			
			public const int src_in = 2131492920;
			
			public const int src_over = 2131492921;
			
			public const int standard = 2131492903;
			
			public const int start = 2131492951;
			
			public const int status_bar_latest_event_content = 2131493177;
			
			public const int streamingIcon = 2131493194;
			
			public const int submenuarrow = 2131492998;
			
			public const int submit_area = 2131493015;
			
			public const int swipeArrow = 2131493085;
			
			public const int tabMode = 2131492909;
			
			public const int tag_transition_group = 2131492889;
			
			public const int terrain = 2131492899;
			
			public const int text = 2131492890;
			
			public const int text2 = 2131492891;
			
			public const int textBass = 2131493026;
			
			public const int textFirmware = 2131493031;
			
			public const int textFirstVolume = 2131493025;
			
			public const int textFittingDateLabel = 2131493211;
			
			public const int textFittingDateValue = 2131493212;
			
			public const int textHours = 2131493267;
			
			public const int textLeftGettingCloser = 2131493281;
			
			public const int textLeftGettingFarther = 2131493283;
			
			public const int textModel = 2131493207;
			
			public const int textProcessorLabel = 2131493279;
			
			public const int textProcessorSide = 2131493022;
			
			public const int textProcessorSideLeft = 2131493233;
			
			public const int textProcessorSideRight = 2131493235;
			
			public const int textProcessorTitle = 2131493204;
			
			public const int textProgramName = 2131493266;
			
			public const int textRightGettingCloser = 2131493285;
			
			public const int textRightGettingFarther = 2131493287;
			
			public const int textSecondVolume = 2131493028;
			
			public const int textSerialnumber = 2131493209;
			
			public const int textSpacerNoButtons = 2131492986;
			
			public const int textSpacerNoTitle = 2131492985;
			
			public const int textTitle = 2131493196;
			
			public const int textTotalUsageLabel = 2131493214;
			
			public const int textTotalUsageValue = 2131493215;
			
			public const int textTreble = 2131493027;
			
			public const int textUnpairSoundProcessors = 2131493263;
			
			public const int textView = 2131493044;
			
			public const int textViewAbout = 2131493257;
			
			public const int textViewAddLocation = 2131493228;
			
			public const int textViewBassAndTreble = 2131493225;
			
			public const int textViewDeleteProgram = 2131493231;
			
			public const int textViewDemoModeEnabled = 2131493251;
			
			public const int textViewLocationName = 2131493052;
			
			public const int textViewLocations = 2131493227;
			
			public const int textViewPairingFailedDescription = 2131493198;
			
			public const int textViewPrivacy = 2131493254;
			
			public const int textViewProgramDescription = 2131493222;
			
			public const int textViewRegulatory = 2131493260;
			
			public const int text_headline = 2131493145;
			
			public const int text_input_password_toggle = 2131493068;
			
			public const int textinput_counter = 2131492884;
			
			public const int textinput_error = 2131492885;
			
			public const int time = 2131493183;
			
			public const int title = 2131492892;
			
			public const int titleDividerNoCustom = 2131492993;
			
			public const int titleIndicator = 2131493273;
			
			public const int title_template = 2131492991;
			
			public const int toggleButtonDemoModeEnabled = 2131493252;
			
			public const int top = 2131492939;
			
			public const int topPanel = 2131492990;
			
			public const int touch_outside = 2131493059;
			
			public const int transition_current_scene = 2131492879;
			
			public const int transition_layout_save = 2131492880;
			
			public const int transition_position = 2131492881;
			
			public const int transition_scene_layoutid_cache = 2131492882;
			
			public const int transition_transform = 2131492883;
			
			public const int triangle = 2131492968;
			
			public const int troubleshootingWebView = 2131493032;
			
			public const int tutorialPager = 2131493272;
			
			public const int underline = 2131492969;
			
			public const int uniform = 2131492922;
			
			public const int up = 2131492873;
			
			public const int useLogo = 2131492915;
			
			public const int vertical = 2131492967;
			
			public const int viewTutorialVideoButton = 2131493034;
			
			public const int view_header = 2131493148;
			
			public const int view_offset_helper = 2131492886;
			
			public const int visible = 2131493306;
			
			public const int web_update_details = 2131493152;
			
			public const int wide = 2131492904;
			
			public const int withText = 2131492937;
			
			public const int wrap_content = 2131492923;
			
			public const int wrapper_attachments = 2131493136;
			
			public const int wrapper_feedback = 2131493131;
			
			public const int wrapper_feedback_scroll = 2131493130;
			
			public const int wrapper_messages = 2131493139;
			
			public const int wrapper_messages_buttons = 2131493141;
			
			public const int AlertBar = 2131493308;
			
			public const int AlertBarOkIcon = 2131493309;
			
			public const int AlertBarSpinner = 2131493310;
			
			public const int AlertBarStreamingIcon = 2131493311;
			
			public const int AlertBarText = 2131493312;
			
			public const int AssistClickableControlsLayout = 2131493313;
			
			public const int AssistInfoButton = 2131493314;
			
			public const int BackButton = 2131493315;
			
			public const int banner = 2131493316;
			
			public const int Bass = 2131493317;
			
			public const int build_version_text_view = 2131493318;
			
			public const int button_back = 2131493319;
			
			public const int ButtonReset = 2131493320;
			
			public const int ButtonUndo = 2131493321;
			
			public const int clickableRowImage = 2131493322;
			
			public const int clickableRowText = 2131493323;
			
			public const int CustomImage = 2131493324;
			
			public const int externalLinkButton = 2131493325;
			
			public const int FirstSideVolume = 2131493326;
			
			public const int fragmentProgramLocationsHeaderControl = 2131493327;
			
			public const int fragmentProgramLocationsImageButtonDelete = 2131493328;
			
			public const int gridview_program_selection_left = 2131493329;
			
			public const int gridview_program_selection_right = 2131493330;
			
			public const int header_control_cancel_area = 2131493331;
			
			public const int HtmlWebview = 2131493332;
			
			public const int imageSpinner = 2131493333;
			
			public const int indicator = 2131493334;
			
			public const int LevelIndicator = 2131493335;
			
			public const int levelIndicatorBassLabel = 2131493336;
			
			public const int levelIndicatorTrebleLabel = 2131493337;
			
			public const int LocateDeviceArrowLeftButton = 2131493338;
			
			public const int LocateDeviceArrowRightButton = 2131493339;
			
			public const int LocateDeviceInfo = 2131493340;
			
			public const int LocateDeviceScrollView = 2131493341;
			
			public const int mainpagerview_tablayout = 2131493342;
			
			public const int mainpagerview_viewpager = 2131493343;
			
			public const int map = 2131493344;
			
			public const int MapLayout = 2131493345;
			
			public const int notification_bar = 2131493346;
			
			public const int program_selection_personalize_button = 2131493347;
			
			public const int ProgramCircle = 2131493348;
			
			public const int ProgramIcon = 2131493349;
			
			public const int programLocationsGridView = 2131493350;
			
			public const int ProgramName = 2131493351;
			
			public const int ProgramUsage = 2131493352;
			
			public const int RssiContentLayout = 2131493353;
			
			public const int SecondSideVolume = 2131493354;
			
			public const int sendUsageDataNoRadioButton = 2131493355;
			
			public const int sendUsageDataYesRadioButton = 2131493356;
			
			public const int sp_close_button = 2131493357;
			
			public const int sp_information_scrollableView = 2131493358;
			
			public const int textviewReference = 2131493359;
			
			public const int TitleTextImageView = 2131493360;
			
			public const int toolbarBackButton = 2131493361;
			
			public const int Treble = 2131493362;
			
			public const int VerticalSliderControlSliderHandle = 2131493363;
			
			public const int VerticalSliderControlTextView = 2131493364;
			
			public const int viewLocationCellFrameLayoutImageAndLocationsRedLocationImageAndText = 2131493365;
			
			public const int viewLocationCellImageButtonDelete = 2131493366;
			
			public const int viewLocationCellTextViewLocationName = 2131493367;
			
			public const int viewpager = 2131493368;
			
			public const int webView = 2131493369;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f080001
			public const int abc_config_activityDefaultDur = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int abc_config_activityShortDur = 2131230722;

			// aapt resource value: 0x7f080003
			public const int cancel_button_image_alpha = 2131230723;

			// aapt resource value: 0x7f080004
			public const int config_tooltipAnimTime = 2131230724;

			// aapt resource value: 0x7f080005
			public const int design_snackbar_text_max_lines = 2131230725;

			// aapt resource value: 0x7f080006
			public const int app_bar_elevation_anim_duration = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int bottom_sheet_slide_duration = 2131230727;
			
			// aapt resource value: 0x7f08000b
			public const int default_circle_indicator_orientation = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int default_title_indicator_footer_indicator_style = 2131230732;

			// aapt resource value: 0x7f080000
			public const int google_play_services_version = 2131230720;
			
			// aapt resource value: 0x7f080008
			public const int hide_password_duration = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int show_password_duration = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int status_bar_notification_info_maxnum = 2131230730;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_menu_item_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_mode_bar = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_close_item_material = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_activity_chooser_view = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view_list_item = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_alert_dialog_button_bar_material = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_alert_dialog_title_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_dialog_title_material = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_expanded_menu_layout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_checkbox = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_icon = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_radio = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_popup_menu_header_item_layout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_popup_menu_item_layout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_screen_content_include = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_simple = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_screen_simple_overlay_action_mode = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_screen_toolbar = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_search_dropdown_item_icons_2line = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int abc_search_view = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int abc_select_dialog_material = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int AboutView = 2130903066;

			// aapt resource value: 0x7f03001b
			public const int Assist = 2130903067;

			// aapt resource value: 0x7f03001c
			public const int Assist_AudibleSignals = 2130903068;

			// aapt resource value: 0x7f03001d
			public const int Assist_DailyCheck = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int Assist_ManageLocations = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int Assist_Notifications = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int Assist_SystemInfo = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int Assist_Troubleshooting = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int Assist_Tutorial = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int BassAndTreble = 2130903075;

			// aapt resource value: 0x7f030024
			public const int Control_ClickableRow = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int Control_HeaderWithBackButton = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int Control_LocationCell = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int Control_RssiLevel = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int Control_VerticalSlider = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int design_bottom_navigation_item = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int design_bottom_sheet_dialog = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int design_layout_snackbar = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int design_layout_snackbar_include = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int design_layout_tab_icon = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int design_layout_tab_text = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int design_menu_item_action_area = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int design_navigation_item = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int design_navigation_item_header = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int design_navigation_item_separator = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int design_navigation_item_subheader = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int design_navigation_menu = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int design_navigation_menu_item = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int design_text_input_password_icon = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int DetectView = 2130903095;

			// aapt resource value: 0x7f030038
			public const int FirstTimeCustomerServiceView = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int FirstTimeJoinCallanoFamilyView = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int FirstTimePrivacyView = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int GuidedConnectView = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int hockeyapp_activity_expiry_info = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int hockeyapp_activity_feedback = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int hockeyapp_activity_login = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int hockeyapp_fragment_update = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int hockeyapp_view_feedback_message = 2130903104;

			// aapt resource value: 0x7f030041
			public const int ListItem_AudibleSignal = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int ListItem_DetectedRow = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int ListItem_Notification = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int ListItem_VisualNotification = 2130903108;

			// aapt resource value: 0x7f030045
			public const int ListItemVisualIndications = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int LocationEdit = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int Main = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int notification_action = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int notification_action_tombstone = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int notification_media_action = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int notification_media_cancel_action = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int notification_template_big_media = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int notification_template_big_media_custom = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int notification_template_big_media_narrow = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int notification_template_big_media_narrow_custom = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int notification_template_custom_big = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int notification_template_icon_group = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int notification_template_lines_media = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int notification_template_media = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int notification_template_media_custom = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int notification_template_part_chronometer = 2130903125;

			// aapt resource value: 0x7f030056
			public const int notification_template_part_time = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int notificationBarControl = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int PairingFailed = 2130903128;

			// aapt resource value: 0x7f030059
			public const int ProcessorInfoView = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int ProgramEdit = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int ProgramSelection = 2130903131;

			// aapt resource value: 0x7f03005c
			public const int ProgramSelectionCell = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int RefitDonePage = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int RefitView = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int RegulatoryView = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int select_dialog_item_material = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int select_dialog_multichoice_material = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int select_dialog_singlechoice_material = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int SelectConnectionModeView = 2130903139;

			// aapt resource value: 0x7f030064
			public const int SettingsView = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int SplashScreen = 2130903141;

			// aapt resource value: 0x7f030066
			public const int StreamingSelector = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int support_simple_spinner_dropdown_item = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int SupportView = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int SystemInfoProgramItem = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int SystemInfoProgramPlusItem = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int tooltip = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int TutorialPage = 2130903148;
			
			// aapt resource value: 0x7f03006d
			public const int TutorialSlideViewPager = 2130903149;
			
			// aapt resource value: 0x7f03006e
			public const int ViewLocateDevice = 2130903150;

			// aapt resource value: 0x7f03006f
			public const int ViewVisualIndications = 2130903151;

			// aapt resource value: 0x7f030070
			public const int Volume = 2130903152;

			// aapt resource value: 0x7f030071
			public const int activityBassAndTreble = 2130903153;

			// aapt resource value: 0x7f030072
			public const int AlertSignalsView = 2130903154;

			// aapt resource value: 0x7f030073
			public const int AssistPage = 2130903155;

			// aapt resource value: 0x7f030074
			public const int BasicTutorialView = 2130903156;

			// aapt resource value: 0x7f030075
			public const int CheckingForDeviceLayout = 2130903157;

			// aapt resource value: 0x7f030076
			public const int ClickableRowControl = 2130903158;

			// aapt resource value: 0x7f030077
			public const int DailyCheckView = 2130903159;

			// aapt resource value: 0x7f030078
			public const int FirstTimeCustomerServiceConnect = 2130903160;

			// aapt resource value: 0x7f030079
			public const int FirstTimeJoinCallanoFamilyConnect = 2130903161;

			// aapt resource value: 0x7f03007a
			public const int FirstTimePrivacyLayout = 2130903162;

			// aapt resource value: 0x7f03007b
			public const int fragment_program_selection = 2130903163;

			// aapt resource value: 0x7f03007c
			public const int fragmentProgramLocations = 2130903164;

			// aapt resource value: 0x7f03007d
			public const int GuidedConnectLayout = 2130903165;

			// aapt resource value: 0x7f03007e
			public const int LocateDeviceView = 2130903166;

			// aapt resource value: 0x7f03007f
			public const int mainpageview = 2130903167;

			// aapt resource value: 0x7f030080
			public const int MelodyView = 2130903168;

			// aapt resource value: 0x7f030081
			public const int NotificationBarControlLayout = 2130903169;

			// aapt resource value: 0x7f030082
			public const int Notifications = 2130903170;

			// aapt resource value: 0x7f030083
			public const int ProgramItemRow = 2130903171;

			// aapt resource value: 0x7f030084
			public const int ProgramPlusItemRow = 2130903172;

			// aapt resource value: 0x7f030085
			public const int ProgramWrapItem = 2130903173;

			// aapt resource value: 0x7f030086
			public const int Refit = 2130903174;

			// aapt resource value: 0x7f030087
			public const int RssiConnectivityLevelUi = 2130903175;

			// aapt resource value: 0x7f030088
			public const int SelectConnectionModeLayout = 2130903176;

			// aapt resource value: 0x7f030089
			public const int SoundProcessorInfoView = 2130903177;

			// aapt resource value: 0x7f03008a
			public const int TroubleshootingView = 2130903178;

			// aapt resource value: 0x7f03008b
			public const int TutorialView = 2130903179;

			// aapt resource value: 0x7f03008c
			public const int VerticalSliderControlLayout = 2130903180;

			// aapt resource value: 0x7f03008d
			public const int viewLocationCell = 2130903181;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7f070000
			public const int gtm_analytics = 2131165184;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f090095
			public const int ApplicationName = 2131296405;
			
			// aapt resource value: 0x7f090094
			public const int Hello = 2131296404;
			
			// aapt resource value: 0x7f090014
			public const int abc_action_bar_home_description = 2131296276;
			
			// aapt resource value: 0x7f090015
			public const int abc_action_bar_up_description = 2131296277;
			
			// aapt resource value: 0x7f090016
			public const int abc_action_menu_overflow_description = 2131296278;
			
			// aapt resource value: 0x7f090017
			public const int abc_action_mode_done = 2131296279;
			
			// aapt resource value: 0x7f090018
			public const int abc_activity_chooser_view_see_all = 2131296280;
			
			// aapt resource value: 0x7f090019
			public const int abc_activitychooserview_choose_application = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int abc_capital_off = 2131296282;
			
			// aapt resource value: 0x7f09001b
			public const int abc_capital_on = 2131296283;
			
			// aapt resource value: 0x7f090026
			public const int abc_font_family_body_1_material = 2131296294;
			
			// aapt resource value: 0x7f090027
			public const int abc_font_family_body_2_material = 2131296295;
			
			// aapt resource value: 0x7f090028
			public const int abc_font_family_button_material = 2131296296;
			
			// aapt resource value: 0x7f090029
			public const int abc_font_family_caption_material = 2131296297;
			
			// aapt resource value: 0x7f09002a
			public const int abc_font_family_display_1_material = 2131296298;
			
			// aapt resource value: 0x7f09002b
			public const int abc_font_family_display_2_material = 2131296299;
			
			// aapt resource value: 0x7f09002c
			public const int abc_font_family_display_3_material = 2131296300;
			
			// aapt resource value: 0x7f09002d
			public const int abc_font_family_display_4_material = 2131296301;
			
			// aapt resource value: 0x7f09002e
			public const int abc_font_family_headline_material = 2131296302;
			
			// aapt resource value: 0x7f09002f
			public const int abc_font_family_menu_material = 2131296303;
			
			// aapt resource value: 0x7f090030
			public const int abc_font_family_subhead_material = 2131296304;
			
			// aapt resource value: 0x7f090031
			public const int abc_font_family_title_material = 2131296305;
			
			// aapt resource value: 0x7f09001c
			public const int abc_search_hint = 2131296284;
			
			// aapt resource value: 0x7f09001d
			public const int abc_searchview_description_clear = 2131296285;
			
			// aapt resource value: 0x7f09001e
			public const int abc_searchview_description_query = 2131296286;
			
			// aapt resource value: 0x7f09001f
			public const int abc_searchview_description_search = 2131296287;
			
			// aapt resource value: 0x7f090020
			public const int abc_searchview_description_submit = 2131296288;
			
			// aapt resource value: 0x7f090021
			public const int abc_searchview_description_voice = 2131296289;
			
			// aapt resource value: 0x7f090022
			public const int abc_shareactionprovider_share_with = 2131296290;
			
			// aapt resource value: 0x7f090023
			public const int abc_shareactionprovider_share_with_application = 2131296291;
			
			// aapt resource value: 0x7f090024
			public const int abc_toolbar_collapse_description = 2131296292;
			
			// aapt resource value: 0x7f090096
			public const int app_name = 2131296406;
			
			// aapt resource value: 0x7f090032
			public const int appbar_scrolling_view_behavior = 2131296306;
			
			// aapt resource value: 0x7f090033
			public const int bottom_sheet_behavior = 2131296307;
			
			// aapt resource value: 0x7f090034
			public const int character_counter_pattern = 2131296308;
			
			// aapt resource value: 0x7f090001
			public const int common_google_play_services_enable_button = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int common_google_play_services_enable_text = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int common_google_play_services_enable_title = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int common_google_play_services_install_button = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int common_google_play_services_install_text_phone = 2131296261;
			
			// aapt resource value: 0x7f090006
			public const int common_google_play_services_install_text_tablet = 2131296262;
			
			// aapt resource value: 0x7f090007
			public const int common_google_play_services_install_title = 2131296263;
			
			// aapt resource value: 0x7f090008
			public const int common_google_play_services_notification_ticker = 2131296264;
			
			// aapt resource value: 0x7f090000
			public const int common_google_play_services_unknown_issue = 2131296256;
			
			// aapt resource value: 0x7f090009
			public const int common_google_play_services_unsupported_text = 2131296265;
			
			// aapt resource value: 0x7f09000a
			public const int common_google_play_services_unsupported_title = 2131296266;
			
			// aapt resource value: 0x7f09000b
			public const int common_google_play_services_update_button = 2131296267;
			
			// aapt resource value: 0x7f09000c
			public const int common_google_play_services_update_text = 2131296268;
			
			// aapt resource value: 0x7f09000d
			public const int common_google_play_services_update_title = 2131296269;
			
			// aapt resource value: 0x7f09000e
			public const int common_google_play_services_updating_text = 2131296270;
			
			// aapt resource value: 0x7f09000f
			public const int common_google_play_services_updating_title = 2131296271;
			
			// aapt resource value: 0x7f090010
			public const int common_google_play_services_wear_update_text = 2131296272;
			
			// aapt resource value: 0x7f090011
			public const int common_open_on_phone = 2131296273;
			
			// aapt resource value: 0x7f090012
			public const int common_signin_button_text = 2131296274;
			
			// aapt resource value: 0x7f090013
			public const int common_signin_button_text_long = 2131296275;
			
			// aapt resource value: 0x7f09003b
			public const int fab_scroll_shrink_grow_autohide_behavior = 2131296315;
			
			// aapt resource value: 0x7f090097
			public const int google_api_key = 2131296407;
			
			// aapt resource value: 0x7f09003e
			public const int hockeyapp_crash_dialog_app_name_fallback = 2131296318;
			
			// aapt resource value: 0x7f09003f
			public const int hockeyapp_crash_dialog_message = 2131296319;
			
			// aapt resource value: 0x7f090040
			public const int hockeyapp_crash_dialog_negative_button = 2131296320;
			
			// aapt resource value: 0x7f090041
			public const int hockeyapp_crash_dialog_neutral_button = 2131296321;
			
			// aapt resource value: 0x7f090042
			public const int hockeyapp_crash_dialog_positive_button = 2131296322;
			
			// aapt resource value: 0x7f090043
			public const int hockeyapp_crash_dialog_title = 2131296323;
			
			// aapt resource value: 0x7f090044
			public const int hockeyapp_dialog_error_message = 2131296324;
			
			// aapt resource value: 0x7f090045
			public const int hockeyapp_dialog_error_title = 2131296325;
			
			// aapt resource value: 0x7f090046
			public const int hockeyapp_dialog_positive_button = 2131296326;
			
			// aapt resource value: 0x7f090047
			public const int hockeyapp_download_failed_dialog_message = 2131296327;
			
			// aapt resource value: 0x7f090048
			public const int hockeyapp_download_failed_dialog_negative_button = 2131296328;
			
			// aapt resource value: 0x7f090049
			public const int hockeyapp_download_failed_dialog_positive_button = 2131296329;
			
			// aapt resource value: 0x7f09004a
			public const int hockeyapp_download_failed_dialog_title = 2131296330;
			
			// aapt resource value: 0x7f09004b
			public const int hockeyapp_error_install_form_unknown_sources_disabled = 2131296331;
			
			// aapt resource value: 0x7f09004c
			public const int hockeyapp_error_no_external_storage_permission = 2131296332;
			
			// aapt resource value: 0x7f09004d
			public const int hockeyapp_error_no_network_message = 2131296333;
			
			// aapt resource value: 0x7f09004e
			public const int hockeyapp_expiry_info_text = 2131296334;
			
			// aapt resource value: 0x7f09004f
			public const int hockeyapp_expiry_info_title = 2131296335;
			
			// aapt resource value: 0x7f090050
			public const int hockeyapp_feedback_attach_file = 2131296336;
			
			// aapt resource value: 0x7f090051
			public const int hockeyapp_feedback_attach_picture = 2131296337;
			
			// aapt resource value: 0x7f090052
			public const int hockeyapp_feedback_attachment_added = 2131296338;
			
			// aapt resource value: 0x7f090053
			public const int hockeyapp_feedback_attachment_button_text = 2131296339;
			
			// aapt resource value: 0x7f090054
			public const int hockeyapp_feedback_attachment_error = 2131296340;
			
			// aapt resource value: 0x7f090055
			public const int hockeyapp_feedback_attachment_loading = 2131296341;
			
			// aapt resource value: 0x7f090056
			public const int hockeyapp_feedback_attachment_remove_description = 2131296342;
			
			// aapt resource value: 0x7f090057
			public const int hockeyapp_feedback_attachment_removed = 2131296343;
			
			// aapt resource value: 0x7f090058
			public const int hockeyapp_feedback_email_hint = 2131296344;
			
			// aapt resource value: 0x7f090059
			public const int hockeyapp_feedback_email_hint_required = 2131296345;
			
			// aapt resource value: 0x7f09005a
			public const int hockeyapp_feedback_fetching_feedback_text = 2131296346;
			
			// aapt resource value: 0x7f09005b
			public const int hockeyapp_feedback_last_updated_text = 2131296347;
			
			// aapt resource value: 0x7f09005c
			public const int hockeyapp_feedback_max_attachments_allowed = 2131296348;
			
			// aapt resource value: 0x7f09005d
			public const int hockeyapp_feedback_message_hint = 2131296349;
			
			// aapt resource value: 0x7f09005e
			public const int hockeyapp_feedback_message_hint_required = 2131296350;
			
			// aapt resource value: 0x7f09005f
			public const int hockeyapp_feedback_name_hint = 2131296351;
			
			// aapt resource value: 0x7f090060
			public const int hockeyapp_feedback_name_hint_required = 2131296352;
			
			// aapt resource value: 0x7f090061
			public const int hockeyapp_feedback_new_answer_notification_message = 2131296353;
			
			// aapt resource value: 0x7f090092
			public const int hockeyapp_feedback_notification_channel = 2131296402;
			
			// aapt resource value: 0x7f090062
			public const int hockeyapp_feedback_notification_title = 2131296354;
			
			// aapt resource value: 0x7f090063
			public const int hockeyapp_feedback_refresh_button_text = 2131296355;
			
			// aapt resource value: 0x7f090064
			public const int hockeyapp_feedback_response_button_text = 2131296356;
			
			// aapt resource value: 0x7f090065
			public const int hockeyapp_feedback_screenshot_fail = 2131296357;
			
			// aapt resource value: 0x7f090066
			public const int hockeyapp_feedback_screenshot_notification_message = 2131296358;
			
			// aapt resource value: 0x7f090067
			public const int hockeyapp_feedback_select_file = 2131296359;
			
			// aapt resource value: 0x7f090068
			public const int hockeyapp_feedback_select_picture = 2131296360;
			
			// aapt resource value: 0x7f090069
			public const int hockeyapp_feedback_send_button_text = 2131296361;
			
			// aapt resource value: 0x7f09006a
			public const int hockeyapp_feedback_send_generic_error = 2131296362;
			
			// aapt resource value: 0x7f09006b
			public const int hockeyapp_feedback_send_network_error = 2131296363;
			
			// aapt resource value: 0x7f09006c
			public const int hockeyapp_feedback_sending_feedback_text = 2131296364;
			
			// aapt resource value: 0x7f09006d
			public const int hockeyapp_feedback_sent_toast = 2131296365;
			
			// aapt resource value: 0x7f09006e
			public const int hockeyapp_feedback_subject_hint = 2131296366;
			
			// aapt resource value: 0x7f09006f
			public const int hockeyapp_feedback_subject_hint_required = 2131296367;
			
			// aapt resource value: 0x7f090070
			public const int hockeyapp_feedback_title = 2131296368;
			
			// aapt resource value: 0x7f090071
			public const int hockeyapp_feedback_validate_email_empty = 2131296369;
			
			// aapt resource value: 0x7f090072
			public const int hockeyapp_feedback_validate_email_error = 2131296370;
			
			// aapt resource value: 0x7f090073
			public const int hockeyapp_feedback_validate_name_error = 2131296371;
			
			// aapt resource value: 0x7f090074
			public const int hockeyapp_feedback_validate_subject_error = 2131296372;
			
			// aapt resource value: 0x7f090075
			public const int hockeyapp_feedback_validate_text_error = 2131296373;
			
			// aapt resource value: 0x7f090076
			public const int hockeyapp_login_email_hint_required = 2131296374;
			
			// aapt resource value: 0x7f090077
			public const int hockeyapp_login_headline_text = 2131296375;
			
			// aapt resource value: 0x7f090078
			public const int hockeyapp_login_headline_text_email_only = 2131296376;
			
			// aapt resource value: 0x7f090079
			public const int hockeyapp_login_login_button_text = 2131296377;
			
			// aapt resource value: 0x7f09007a
			public const int hockeyapp_login_missing_credentials_toast = 2131296378;
			
			// aapt resource value: 0x7f09007b
			public const int hockeyapp_login_password_hint_required = 2131296379;
			
			// aapt resource value: 0x7f09007c
			public const int hockeyapp_paint_dialog_message = 2131296380;
			
			// aapt resource value: 0x7f09007d
			public const int hockeyapp_paint_dialog_negative_button = 2131296381;
			
			// aapt resource value: 0x7f09007e
			public const int hockeyapp_paint_dialog_neutral_button = 2131296382;
			
			// aapt resource value: 0x7f09007f
			public const int hockeyapp_paint_dialog_positive_button = 2131296383;
			
			// aapt resource value: 0x7f090080
			public const int hockeyapp_paint_indicator_toast = 2131296384;
			
			// aapt resource value: 0x7f090081
			public const int hockeyapp_paint_menu_clear = 2131296385;
			
			// aapt resource value: 0x7f090082
			public const int hockeyapp_paint_menu_save = 2131296386;
			
			// aapt resource value: 0x7f090083
			public const int hockeyapp_paint_menu_undo = 2131296387;
			
			// aapt resource value: 0x7f090084
			public const int hockeyapp_update_already_installed = 2131296388;
			
			// aapt resource value: 0x7f090085
			public const int hockeyapp_update_button = 2131296389;
			
			// aapt resource value: 0x7f090086
			public const int hockeyapp_update_dialog_message = 2131296390;
			
			// aapt resource value: 0x7f090087
			public const int hockeyapp_update_dialog_negative_button = 2131296391;
			
			// aapt resource value: 0x7f090088
			public const int hockeyapp_update_dialog_positive_button = 2131296392;
			
			// aapt resource value: 0x7f090089
			public const int hockeyapp_update_dialog_title = 2131296393;
			
			// aapt resource value: 0x7f09008a
			public const int hockeyapp_update_loading = 2131296394;
			
			// aapt resource value: 0x7f09008b
			public const int hockeyapp_update_mandatory_toast = 2131296395;
			
			// aapt resource value: 0x7f09008c
			public const int hockeyapp_update_newest_version = 2131296396;
			
			// aapt resource value: 0x7f09008d
			public const int hockeyapp_update_no_info = 2131296397;
			
			// aapt resource value: 0x7f09008e
			public const int hockeyapp_update_restore = 2131296398;
			
			// aapt resource value: 0x7f09008f
			public const int hockeyapp_update_title = 2131296399;
			
			// aapt resource value: 0x7f090090
			public const int hockeyapp_update_unknown_size = 2131296400;
			
			// aapt resource value: 0x7f090091
			public const int hockeyapp_update_version = 2131296401;
			
			// aapt resource value: 0x7f090093
			public const int hockeyapp_update_version_details_label = 2131296403;
			
			// aapt resource value: 0x7f09003d
			public const int library_name = 2131296317;
			
			// aapt resource value: 0x7f090035
			public const int password_toggle_content_description = 2131296309;
			
			// aapt resource value: 0x7f090036
			public const int path_password_eye = 2131296310;
			
			// aapt resource value: 0x7f090037
			public const int path_password_eye_mask_strike_through = 2131296311;
			
			// aapt resource value: 0x7f090038
			public const int path_password_eye_mask_visible = 2131296312;
			
			// aapt resource value: 0x7f090039
			public const int path_password_strike_through = 2131296313;
			
			// aapt resource value: 0x7f090025
			public const int search_menu_title = 2131296293;
			
			// aapt resource value: 0x7f09003a
			public const int status_bar_notification_info_overflow = 2131296314;
			
			// aapt resource value: 0x7f09003c
			public const int view_scroll_translation_autohide_behavior = 2131296316;
			
			static String()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f0d0095
			public const int AlertDialog_AppCompat = 2131558549;
			
			// aapt resource value: 0x7f0d0096
			public const int AlertDialog_AppCompat_Light = 2131558550;
			
			// aapt resource value: 0x7f0d0097
			public const int Animation_AppCompat_Dialog = 2131558551;
			
			// aapt resource value: 0x7f0d0098
			public const int Animation_AppCompat_DropDownUp = 2131558552;
			
			// aapt resource value: 0x7f0d0099
			public const int Animation_AppCompat_Tooltip = 2131558553;
			
			// aapt resource value: 0x7f0d015f
			public const int Animation_Design_BottomSheetDialog = 2131558751;
			
			// aapt resource value: 0x7f0d0189
			public const int BackButton = 2131558793;
			
			// aapt resource value: 0x7f0d009a
			public const int Base_AlertDialog_AppCompat = 2131558554;
			
			// aapt resource value: 0x7f0d009b
			public const int Base_AlertDialog_AppCompat_Light = 2131558555;
			
			// aapt resource value: 0x7f0d009c
			public const int Base_Animation_AppCompat_Dialog = 2131558556;
			
			// aapt resource value: 0x7f0d009d
			public const int Base_Animation_AppCompat_DropDownUp = 2131558557;
			
			// aapt resource value: 0x7f0d009e
			public const int Base_Animation_AppCompat_Tooltip = 2131558558;
			
			// aapt resource value: 0x7f0d009f
			public const int Base_DialogWindowTitle_AppCompat = 2131558559;
			
			// aapt resource value: 0x7f0d00a0
			public const int Base_DialogWindowTitleBackground_AppCompat = 2131558560;
			
			// aapt resource value: 0x7f0d0039
			public const int Base_TextAppearance_AppCompat = 2131558457;
			
			// aapt resource value: 0x7f0d003a
			public const int Base_TextAppearance_AppCompat_Body1 = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int Base_TextAppearance_AppCompat_Body2 = 2131558459;
			
			// aapt resource value: 0x7f0d0027
			public const int Base_TextAppearance_AppCompat_Button = 2131558439;
			
			// aapt resource value: 0x7f0d003c
			public const int Base_TextAppearance_AppCompat_Caption = 2131558460;
			
			// aapt resource value: 0x7f0d003d
			public const int Base_TextAppearance_AppCompat_Display1 = 2131558461;
			
			// aapt resource value: 0x7f0d003e
			public const int Base_TextAppearance_AppCompat_Display2 = 2131558462;
			
			// aapt resource value: 0x7f0d003f
			public const int Base_TextAppearance_AppCompat_Display3 = 2131558463;
			
			// aapt resource value: 0x7f0d0040
			public const int Base_TextAppearance_AppCompat_Display4 = 2131558464;
			
			// aapt resource value: 0x7f0d0041
			public const int Base_TextAppearance_AppCompat_Headline = 2131558465;
			
			// aapt resource value: 0x7f0d000b
			public const int Base_TextAppearance_AppCompat_Inverse = 2131558411;
			
			// aapt resource value: 0x7f0d0042
			public const int Base_TextAppearance_AppCompat_Large = 2131558466;
			
			// aapt resource value: 0x7f0d000c
			public const int Base_TextAppearance_AppCompat_Large_Inverse = 2131558412;
			
			// aapt resource value: 0x7f0d0043
			public const int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131558467;
			
			// aapt resource value: 0x7f0d0044
			public const int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131558468;
			
			// aapt resource value: 0x7f0d0045
			public const int Base_TextAppearance_AppCompat_Medium = 2131558469;
			
			// aapt resource value: 0x7f0d000d
			public const int Base_TextAppearance_AppCompat_Medium_Inverse = 2131558413;
			
			// aapt resource value: 0x7f0d0046
			public const int Base_TextAppearance_AppCompat_Menu = 2131558470;
			
			// aapt resource value: 0x7f0d00a1
			public const int Base_TextAppearance_AppCompat_SearchResult = 2131558561;
			
			// aapt resource value: 0x7f0d0047
			public const int Base_TextAppearance_AppCompat_SearchResult_Subtitle = 2131558471;
			
			// aapt resource value: 0x7f0d0048
			public const int Base_TextAppearance_AppCompat_SearchResult_Title = 2131558472;
			
			// aapt resource value: 0x7f0d0049
			public const int Base_TextAppearance_AppCompat_Small = 2131558473;
			
			// aapt resource value: 0x7f0d000e
			public const int Base_TextAppearance_AppCompat_Small_Inverse = 2131558414;
			
			// aapt resource value: 0x7f0d004a
			public const int Base_TextAppearance_AppCompat_Subhead = 2131558474;
			
			// aapt resource value: 0x7f0d000f
			public const int Base_TextAppearance_AppCompat_Subhead_Inverse = 2131558415;
			
			// aapt resource value: 0x7f0d004b
			public const int Base_TextAppearance_AppCompat_Title = 2131558475;
			
			// aapt resource value: 0x7f0d0010
			public const int Base_TextAppearance_AppCompat_Title_Inverse = 2131558416;
			
			// aapt resource value: 0x7f0d00a2
			public const int Base_TextAppearance_AppCompat_Tooltip = 2131558562;
			
			// aapt resource value: 0x7f0d0086
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131558534;
			
			// aapt resource value: 0x7f0d004c
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131558476;
			
			// aapt resource value: 0x7f0d004d
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131558477;
			
			// aapt resource value: 0x7f0d004e
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Title = 2131558478;
			
			// aapt resource value: 0x7f0d004f
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131558479;
			
			// aapt resource value: 0x7f0d0050
			public const int Base_TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int Base_TextAppearance_AppCompat_Widget_ActionMode_Title = 2131558481;
			
			// aapt resource value: 0x7f0d0052
			public const int Base_TextAppearance_AppCompat_Widget_Button = 2131558482;
			
			// aapt resource value: 0x7f0d008d
			public const int Base_TextAppearance_AppCompat_Widget_Button_Borderless_Colored = 2131558541;
			
			// aapt resource value: 0x7f0d008e
			public const int Base_TextAppearance_AppCompat_Widget_Button_Colored = 2131558542;
			
			// aapt resource value: 0x7f0d0087
			public const int Base_TextAppearance_AppCompat_Widget_Button_Inverse = 2131558535;
			
			// aapt resource value: 0x7f0d00a3
			public const int Base_TextAppearance_AppCompat_Widget_DropDownItem = 2131558563;
			
			// aapt resource value: 0x7f0d0053
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Header = 2131558483;
			
			// aapt resource value: 0x7f0d0054
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131558484;
			
			// aapt resource value: 0x7f0d0055
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131558485;
			
			// aapt resource value: 0x7f0d0056
			public const int Base_TextAppearance_AppCompat_Widget_Switch = 2131558486;
			
			// aapt resource value: 0x7f0d0057
			public const int Base_TextAppearance_AppCompat_Widget_TextView_SpinnerItem = 2131558487;
			
			// aapt resource value: 0x7f0d00a4
			public const int Base_TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131558564;
			
			// aapt resource value: 0x7f0d0058
			public const int Base_TextAppearance_Widget_AppCompat_Toolbar_Subtitle = 2131558488;
			
			// aapt resource value: 0x7f0d0059
			public const int Base_TextAppearance_Widget_AppCompat_Toolbar_Title = 2131558489;
			
			// aapt resource value: 0x7f0d005a
			public const int Base_Theme_AppCompat = 2131558490;
			
			// aapt resource value: 0x7f0d00a5
			public const int Base_Theme_AppCompat_CompactMenu = 2131558565;
			
			// aapt resource value: 0x7f0d0011
			public const int Base_Theme_AppCompat_Dialog = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int Base_Theme_AppCompat_Dialog_Alert = 2131558418;
			
			// aapt resource value: 0x7f0d00a6
			public const int Base_Theme_AppCompat_Dialog_FixedSize = 2131558566;
			
			// aapt resource value: 0x7f0d0013
			public const int Base_Theme_AppCompat_Dialog_MinWidth = 2131558419;
			
			// aapt resource value: 0x7f0d0001
			public const int Base_Theme_AppCompat_DialogWhenLarge = 2131558401;
			
			// aapt resource value: 0x7f0d005b
			public const int Base_Theme_AppCompat_Light = 2131558491;
			
			// aapt resource value: 0x7f0d00a7
			public const int Base_Theme_AppCompat_Light_DarkActionBar = 2131558567;
			
			// aapt resource value: 0x7f0d0014
			public const int Base_Theme_AppCompat_Light_Dialog = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int Base_Theme_AppCompat_Light_Dialog_Alert = 2131558421;
			
			// aapt resource value: 0x7f0d00a8
			public const int Base_Theme_AppCompat_Light_Dialog_FixedSize = 2131558568;
			
			// aapt resource value: 0x7f0d0016
			public const int Base_Theme_AppCompat_Light_Dialog_MinWidth = 2131558422;
			
			// aapt resource value: 0x7f0d0002
			public const int Base_Theme_AppCompat_Light_DialogWhenLarge = 2131558402;
			
			// aapt resource value: 0x7f0d00a9
			public const int Base_ThemeOverlay_AppCompat = 2131558569;
			
			// aapt resource value: 0x7f0d00aa
			public const int Base_ThemeOverlay_AppCompat_ActionBar = 2131558570;
			
			// aapt resource value: 0x7f0d00ab
			public const int Base_ThemeOverlay_AppCompat_Dark = 2131558571;
			
			// aapt resource value: 0x7f0d00ac
			public const int Base_ThemeOverlay_AppCompat_Dark_ActionBar = 2131558572;
			
			// aapt resource value: 0x7f0d0017
			public const int Base_ThemeOverlay_AppCompat_Dialog = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int Base_ThemeOverlay_AppCompat_Dialog_Alert = 2131558424;
			
			// aapt resource value: 0x7f0d00ad
			public const int Base_ThemeOverlay_AppCompat_Light = 2131558573;
			
			// aapt resource value: 0x7f0d0019
			public const int Base_V11_Theme_AppCompat_Dialog = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int Base_V11_Theme_AppCompat_Light_Dialog = 2131558426;
			
			// aapt resource value: 0x7f0d001b
			public const int Base_V11_ThemeOverlay_AppCompat_Dialog = 2131558427;
			
			// aapt resource value: 0x7f0d0023
			public const int Base_V12_Widget_AppCompat_AutoCompleteTextView = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int Base_V12_Widget_AppCompat_EditText = 2131558436;
			
			// aapt resource value: 0x7f0d0160
			public const int Base_V14_Widget_Design_AppBarLayout = 2131558752;
			
			// aapt resource value: 0x7f0d005c
			public const int Base_V21_Theme_AppCompat = 2131558492;
			
			// aapt resource value: 0x7f0d005d
			public const int Base_V21_Theme_AppCompat_Dialog = 2131558493;
			
			// aapt resource value: 0x7f0d005e
			public const int Base_V21_Theme_AppCompat_Light = 2131558494;
			
			// aapt resource value: 0x7f0d005f
			public const int Base_V21_Theme_AppCompat_Light_Dialog = 2131558495;
			
			// aapt resource value: 0x7f0d0060
			public const int Base_V21_ThemeOverlay_AppCompat_Dialog = 2131558496;
			
			// aapt resource value: 0x7f0d015c
			public const int Base_V21_Widget_Design_AppBarLayout = 2131558748;
			
			// aapt resource value: 0x7f0d0084
			public const int Base_V22_Theme_AppCompat = 2131558532;
			
			// aapt resource value: 0x7f0d0085
			public const int Base_V22_Theme_AppCompat_Light = 2131558533;
			
			// aapt resource value: 0x7f0d0088
			public const int Base_V23_Theme_AppCompat = 2131558536;
			
			// aapt resource value: 0x7f0d0089
			public const int Base_V23_Theme_AppCompat_Light = 2131558537;
			
			// aapt resource value: 0x7f0d0091
			public const int Base_V26_Theme_AppCompat = 2131558545;
			
			// aapt resource value: 0x7f0d0092
			public const int Base_V26_Theme_AppCompat_Light = 2131558546;
			
			// aapt resource value: 0x7f0d0093
			public const int Base_V26_Widget_AppCompat_Toolbar = 2131558547;
			
			// aapt resource value: 0x7f0d015e
			public const int Base_V26_Widget_Design_AppBarLayout = 2131558750;
			
			// aapt resource value: 0x7f0d00ae
			public const int Base_V7_Theme_AppCompat = 2131558574;
			
			// aapt resource value: 0x7f0d00af
			public const int Base_V7_Theme_AppCompat_Dialog = 2131558575;
			
			// aapt resource value: 0x7f0d00b0
			public const int Base_V7_Theme_AppCompat_Light = 2131558576;
			
			// aapt resource value: 0x7f0d00b1
			public const int Base_V7_Theme_AppCompat_Light_Dialog = 2131558577;
			
			// aapt resource value: 0x7f0d00b2
			public const int Base_V7_ThemeOverlay_AppCompat_Dialog = 2131558578;
			
			// aapt resource value: 0x7f0d00b3
			public const int Base_V7_Widget_AppCompat_AutoCompleteTextView = 2131558579;
			
			// aapt resource value: 0x7f0d00b4
			public const int Base_V7_Widget_AppCompat_EditText = 2131558580;
			
			// aapt resource value: 0x7f0d00b5
			public const int Base_V7_Widget_AppCompat_Toolbar = 2131558581;
			
			// aapt resource value: 0x7f0d00b6
			public const int Base_Widget_AppCompat_ActionBar = 2131558582;
			
			// aapt resource value: 0x7f0d00b7
			public const int Base_Widget_AppCompat_ActionBar_Solid = 2131558583;
			
			// aapt resource value: 0x7f0d00b8
			public const int Base_Widget_AppCompat_ActionBar_TabBar = 2131558584;
			
			// aapt resource value: 0x7f0d0061
			public const int Base_Widget_AppCompat_ActionBar_TabText = 2131558497;
			
			// aapt resource value: 0x7f0d0062
			public const int Base_Widget_AppCompat_ActionBar_TabView = 2131558498;
			
			// aapt resource value: 0x7f0d0063
			public const int Base_Widget_AppCompat_ActionButton = 2131558499;
			
			// aapt resource value: 0x7f0d0064
			public const int Base_Widget_AppCompat_ActionButton_CloseMode = 2131558500;
			
			// aapt resource value: 0x7f0d0065
			public const int Base_Widget_AppCompat_ActionButton_Overflow = 2131558501;
			
			// aapt resource value: 0x7f0d00b9
			public const int Base_Widget_AppCompat_ActionMode = 2131558585;
			
			// aapt resource value: 0x7f0d00ba
			public const int Base_Widget_AppCompat_ActivityChooserView = 2131558586;
			
			// aapt resource value: 0x7f0d0025
			public const int Base_Widget_AppCompat_AutoCompleteTextView = 2131558437;
			
			// aapt resource value: 0x7f0d0066
			public const int Base_Widget_AppCompat_Button = 2131558502;
			
			// aapt resource value: 0x7f0d0067
			public const int Base_Widget_AppCompat_Button_Borderless = 2131558503;
			
			// aapt resource value: 0x7f0d0068
			public const int Base_Widget_AppCompat_Button_Borderless_Colored = 2131558504;
			
			// aapt resource value: 0x7f0d00bb
			public const int Base_Widget_AppCompat_Button_ButtonBar_AlertDialog = 2131558587;
			
			// aapt resource value: 0x7f0d008a
			public const int Base_Widget_AppCompat_Button_Colored = 2131558538;
			
			// aapt resource value: 0x7f0d0069
			public const int Base_Widget_AppCompat_Button_Small = 2131558505;
			
			// aapt resource value: 0x7f0d006a
			public const int Base_Widget_AppCompat_ButtonBar = 2131558506;
			
			// aapt resource value: 0x7f0d00bc
			public const int Base_Widget_AppCompat_ButtonBar_AlertDialog = 2131558588;
			
			// aapt resource value: 0x7f0d006b
			public const int Base_Widget_AppCompat_CompoundButton_CheckBox = 2131558507;
			
			// aapt resource value: 0x7f0d006c
			public const int Base_Widget_AppCompat_CompoundButton_RadioButton = 2131558508;
			
			// aapt resource value: 0x7f0d00bd
			public const int Base_Widget_AppCompat_CompoundButton_Switch = 2131558589;
			
			// aapt resource value: 0x7f0d0000
			public const int Base_Widget_AppCompat_DrawerArrowToggle = 2131558400;
			
			// aapt resource value: 0x7f0d00be
			public const int Base_Widget_AppCompat_DrawerArrowToggle_Common = 2131558590;
			
			// aapt resource value: 0x7f0d006d
			public const int Base_Widget_AppCompat_DropDownItem_Spinner = 2131558509;
			
			// aapt resource value: 0x7f0d0026
			public const int Base_Widget_AppCompat_EditText = 2131558438;
			
			// aapt resource value: 0x7f0d006e
			public const int Base_Widget_AppCompat_ImageButton = 2131558510;
			
			// aapt resource value: 0x7f0d00bf
			public const int Base_Widget_AppCompat_Light_ActionBar = 2131558591;
			
			// aapt resource value: 0x7f0d00c0
			public const int Base_Widget_AppCompat_Light_ActionBar_Solid = 2131558592;
			
			// aapt resource value: 0x7f0d00c1
			public const int Base_Widget_AppCompat_Light_ActionBar_TabBar = 2131558593;
			
			// aapt resource value: 0x7f0d006f
			public const int Base_Widget_AppCompat_Light_ActionBar_TabText = 2131558511;
			
			// aapt resource value: 0x7f0d0070
			public const int Base_Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131558512;
			
			// aapt resource value: 0x7f0d0071
			public const int Base_Widget_AppCompat_Light_ActionBar_TabView = 2131558513;
			
			// aapt resource value: 0x7f0d0072
			public const int Base_Widget_AppCompat_Light_PopupMenu = 2131558514;
			
			// aapt resource value: 0x7f0d0073
			public const int Base_Widget_AppCompat_Light_PopupMenu_Overflow = 2131558515;
			
			// aapt resource value: 0x7f0d00c2
			public const int Base_Widget_AppCompat_ListMenuView = 2131558594;
			
			// aapt resource value: 0x7f0d0074
			public const int Base_Widget_AppCompat_ListPopupWindow = 2131558516;
			
			// aapt resource value: 0x7f0d0075
			public const int Base_Widget_AppCompat_ListView = 2131558517;
			
			// aapt resource value: 0x7f0d0076
			public const int Base_Widget_AppCompat_ListView_DropDown = 2131558518;
			
			// aapt resource value: 0x7f0d0077
			public const int Base_Widget_AppCompat_ListView_Menu = 2131558519;
			
			// aapt resource value: 0x7f0d0078
			public const int Base_Widget_AppCompat_PopupMenu = 2131558520;
			
			// aapt resource value: 0x7f0d0079
			public const int Base_Widget_AppCompat_PopupMenu_Overflow = 2131558521;
			
			// aapt resource value: 0x7f0d00c3
			public const int Base_Widget_AppCompat_PopupWindow = 2131558595;
			
			// aapt resource value: 0x7f0d001c
			public const int Base_Widget_AppCompat_ProgressBar = 2131558428;
			
			// aapt resource value: 0x7f0d001d
			public const int Base_Widget_AppCompat_ProgressBar_Horizontal = 2131558429;
			
			// aapt resource value: 0x7f0d007a
			public const int Base_Widget_AppCompat_RatingBar = 2131558522;
			
			// aapt resource value: 0x7f0d008b
			public const int Base_Widget_AppCompat_RatingBar_Indicator = 2131558539;
			
			// aapt resource value: 0x7f0d008c
			public const int Base_Widget_AppCompat_RatingBar_Small = 2131558540;
			
			// aapt resource value: 0x7f0d00c4
			public const int Base_Widget_AppCompat_SearchView = 2131558596;
			
			// aapt resource value: 0x7f0d00c5
			public const int Base_Widget_AppCompat_SearchView_ActionBar = 2131558597;
			
			// aapt resource value: 0x7f0d007b
			public const int Base_Widget_AppCompat_SeekBar = 2131558523;
			
			// aapt resource value: 0x7f0d00c6
			public const int Base_Widget_AppCompat_SeekBar_Discrete = 2131558598;
			
			// aapt resource value: 0x7f0d007c
			public const int Base_Widget_AppCompat_Spinner = 2131558524;
			
			// aapt resource value: 0x7f0d0003
			public const int Base_Widget_AppCompat_Spinner_Underlined = 2131558403;
			
			// aapt resource value: 0x7f0d007d
			public const int Base_Widget_AppCompat_TextView_SpinnerItem = 2131558525;
			
			// aapt resource value: 0x7f0d0094
			public const int Base_Widget_AppCompat_Toolbar = 2131558548;
			
			// aapt resource value: 0x7f0d007e
			public const int Base_Widget_AppCompat_Toolbar_Button_Navigation = 2131558526;
			
			// aapt resource value: 0x7f0d015d
			public const int Base_Widget_Design_AppBarLayout = 2131558749;
			
			// aapt resource value: 0x7f0d0161
			public const int Base_Widget_Design_TabLayout = 2131558753;
			
			// aapt resource value: 0x7f0d0183
			public const int CustomTitlePageIndicator = 2131558787;
			
			// aapt resource value: 0x7f0d0187
			public const int HeaderActionItem = 2131558791;
			
			// aapt resource value: 0x7f0d0180
			public const int HockeyApp_ButtonStyle = 2131558784;
			
			// aapt resource value: 0x7f0d0181
			public const int HockeyApp_EditTextStyle = 2131558785;
			
			// aapt resource value: 0x7f0d0182
			public const int HockeyApp_SingleLineInputStyle = 2131558786;
			
			// aapt resource value: 0x7f0d0185
			public const int MaterialTheme = 2131558789;
			
			// aapt resource value: 0x7f0d018a
			public const int MaterialTheme_Base = 2131558794;
			
			// aapt resource value: 0x7f0d0186
			public const int MaterialTheme_GrayStatusbar = 2131558790;
			
			// aapt resource value: 0x7f0d001e
			public const int Platform_AppCompat = 2131558430;
			
			// aapt resource value: 0x7f0d001f
			public const int Platform_AppCompat_Light = 2131558431;
			
			// aapt resource value: 0x7f0d007f
			public const int Platform_ThemeOverlay_AppCompat = 2131558527;
			
			// aapt resource value: 0x7f0d0080
			public const int Platform_ThemeOverlay_AppCompat_Dark = 2131558528;
			
			// aapt resource value: 0x7f0d0081
			public const int Platform_ThemeOverlay_AppCompat_Light = 2131558529;
			
			// aapt resource value: 0x7f0d0020
			public const int Platform_V11_AppCompat = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int Platform_V11_AppCompat_Light = 2131558433;
			
			// aapt resource value: 0x7f0d0028
			public const int Platform_V14_AppCompat = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int Platform_V14_AppCompat_Light = 2131558441;
			
			// aapt resource value: 0x7f0d0082
			public const int Platform_V21_AppCompat = 2131558530;
			
			// aapt resource value: 0x7f0d0083
			public const int Platform_V21_AppCompat_Light = 2131558531;
			
			// aapt resource value: 0x7f0d008f
			public const int Platform_V25_AppCompat = 2131558543;
			
			// aapt resource value: 0x7f0d0090
			public const int Platform_V25_AppCompat_Light = 2131558544;
			
			// aapt resource value: 0x7f0d0022
			public const int Platform_Widget_AppCompat_Spinner = 2131558434;
			
			// aapt resource value: 0x7f0d018b
			public const int RectangleButton = 2131558795;
			
			// aapt resource value: 0x7f0d002b
			public const int RtlOverlay_DialogWindowTitle_AppCompat = 2131558443;
			
			// aapt resource value: 0x7f0d002c
			public const int RtlOverlay_Widget_AppCompat_ActionBar_TitleItem = 2131558444;
			
			// aapt resource value: 0x7f0d002d
			public const int RtlOverlay_Widget_AppCompat_DialogTitle_Icon = 2131558445;
			
			// aapt resource value: 0x7f0d002e
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem = 2131558446;
			
			// aapt resource value: 0x7f0d002f
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_InternalGroup = 2131558447;
			
			// aapt resource value: 0x7f0d0030
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_Text = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon1 = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon2 = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Query = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Text = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int RtlOverlay_Widget_AppCompat_SearchView_MagIcon = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int RtlUnderlay_Widget_AppCompat_ActionButton = 2131558455;
			
			// aapt resource value: 0x7f0d0038
			public const int RtlUnderlay_Widget_AppCompat_ActionButton_Overflow = 2131558456;
			
			// aapt resource value: 0x7f0d0184
			public const int Splash = 2131558788;
			
			// aapt resource value: 0x7f0d0195
			public const int TabBottomMargin = 2131558805;
			
			// aapt resource value: 0x7f0d00c7
			public const int TextAppearance_AppCompat = 2131558599;
			
			// aapt resource value: 0x7f0d00c8
			public const int TextAppearance_AppCompat_Body1 = 2131558600;
			
			// aapt resource value: 0x7f0d00c9
			public const int TextAppearance_AppCompat_Body2 = 2131558601;
			
			// aapt resource value: 0x7f0d00ca
			public const int TextAppearance_AppCompat_Button = 2131558602;
			
			// aapt resource value: 0x7f0d00cb
			public const int TextAppearance_AppCompat_Caption = 2131558603;
			
			// aapt resource value: 0x7f0d00cc
			public const int TextAppearance_AppCompat_Display1 = 2131558604;
			
			// aapt resource value: 0x7f0d00cd
			public const int TextAppearance_AppCompat_Display2 = 2131558605;
			
			// aapt resource value: 0x7f0d00ce
			public const int TextAppearance_AppCompat_Display3 = 2131558606;
			
			// aapt resource value: 0x7f0d00cf
			public const int TextAppearance_AppCompat_Display4 = 2131558607;
			
			// aapt resource value: 0x7f0d00d0
			public const int TextAppearance_AppCompat_Headline = 2131558608;
			
			// aapt resource value: 0x7f0d00d1
			public const int TextAppearance_AppCompat_Inverse = 2131558609;
			
			// aapt resource value: 0x7f0d00d2
			public const int TextAppearance_AppCompat_Large = 2131558610;
			
			// aapt resource value: 0x7f0d00d3
			public const int TextAppearance_AppCompat_Large_Inverse = 2131558611;
			
			// aapt resource value: 0x7f0d00d4
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131558612;
			
			// aapt resource value: 0x7f0d00d5
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131558613;
			
			// aapt resource value: 0x7f0d00d6
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131558614;
			
			// aapt resource value: 0x7f0d00d7
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131558615;
			
			// aapt resource value: 0x7f0d00d8
			public const int TextAppearance_AppCompat_Medium = 2131558616;
			
			// aapt resource value: 0x7f0d00d9
			public const int TextAppearance_AppCompat_Medium_Inverse = 2131558617;
			
			// aapt resource value: 0x7f0d00da
			public const int TextAppearance_AppCompat_Menu = 2131558618;
			
			// aapt resource value: 0x7f0d00db
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131558619;
			
			// aapt resource value: 0x7f0d00dc
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131558620;
			
			// aapt resource value: 0x7f0d00dd
			public const int TextAppearance_AppCompat_Small = 2131558621;
			
			// aapt resource value: 0x7f0d00de
			public const int TextAppearance_AppCompat_Small_Inverse = 2131558622;
			
			// aapt resource value: 0x7f0d00df
			public const int TextAppearance_AppCompat_Subhead = 2131558623;
			
			// aapt resource value: 0x7f0d00e0
			public const int TextAppearance_AppCompat_Subhead_Inverse = 2131558624;
			
			// aapt resource value: 0x7f0d00e1
			public const int TextAppearance_AppCompat_Title = 2131558625;
			
			// aapt resource value: 0x7f0d00e2
			public const int TextAppearance_AppCompat_Title_Inverse = 2131558626;
			
			// aapt resource value: 0x7f0d002a
			public const int TextAppearance_AppCompat_Tooltip = 2131558442;
			
			// aapt resource value: 0x7f0d00e3
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131558627;
			
			// aapt resource value: 0x7f0d00e4
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131558628;
			
			// aapt resource value: 0x7f0d00e5
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131558629;
			
			// aapt resource value: 0x7f0d00e6
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131558630;
			
			// aapt resource value: 0x7f0d00e7
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131558631;
			
			// aapt resource value: 0x7f0d00e8
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131558632;
			
			// aapt resource value: 0x7f0d00e9
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131558633;
			
			// aapt resource value: 0x7f0d00ea
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131558634;
			
			// aapt resource value: 0x7f0d00eb
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131558635;
			
			// aapt resource value: 0x7f0d00ec
			public const int TextAppearance_AppCompat_Widget_Button = 2131558636;
			
			// aapt resource value: 0x7f0d00ed
			public const int TextAppearance_AppCompat_Widget_Button_Borderless_Colored = 2131558637;
			
			// aapt resource value: 0x7f0d00ee
			public const int TextAppearance_AppCompat_Widget_Button_Colored = 2131558638;
			
			// aapt resource value: 0x7f0d00ef
			public const int TextAppearance_AppCompat_Widget_Button_Inverse = 2131558639;
			
			// aapt resource value: 0x7f0d00f0
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131558640;
			
			// aapt resource value: 0x7f0d00f1
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Header = 2131558641;
			
			// aapt resource value: 0x7f0d00f2
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131558642;
			
			// aapt resource value: 0x7f0d00f3
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131558643;
			
			// aapt resource value: 0x7f0d00f4
			public const int TextAppearance_AppCompat_Widget_Switch = 2131558644;
			
			// aapt resource value: 0x7f0d00f5
			public const int TextAppearance_AppCompat_Widget_TextView_SpinnerItem = 2131558645;
			
			// aapt resource value: 0x7f0d0179
			public const int TextAppearance_Compat_Notification = 2131558777;
			
			// aapt resource value: 0x7f0d017a
			public const int TextAppearance_Compat_Notification_Info = 2131558778;
			
			// aapt resource value: 0x7f0d0156
			public const int TextAppearance_Compat_Notification_Info_Media = 2131558742;
			
			// aapt resource value: 0x7f0d017f
			public const int TextAppearance_Compat_Notification_Line2 = 2131558783;
			
			// aapt resource value: 0x7f0d015a
			public const int TextAppearance_Compat_Notification_Line2_Media = 2131558746;
			
			// aapt resource value: 0x7f0d0157
			public const int TextAppearance_Compat_Notification_Media = 2131558743;
			
			// aapt resource value: 0x7f0d017b
			public const int TextAppearance_Compat_Notification_Time = 2131558779;
			
			// aapt resource value: 0x7f0d0158
			public const int TextAppearance_Compat_Notification_Time_Media = 2131558744;
			
			// aapt resource value: 0x7f0d017c
			public const int TextAppearance_Compat_Notification_Title = 2131558780;
			
			// aapt resource value: 0x7f0d0159
			public const int TextAppearance_Compat_Notification_Title_Media = 2131558745;
			
			// aapt resource value: 0x7f0d0162
			public const int TextAppearance_Design_CollapsingToolbar_Expanded = 2131558754;
			
			// aapt resource value: 0x7f0d0163
			public const int TextAppearance_Design_Counter = 2131558755;
			
			// aapt resource value: 0x7f0d0164
			public const int TextAppearance_Design_Counter_Overflow = 2131558756;
			
			// aapt resource value: 0x7f0d0165
			public const int TextAppearance_Design_Error = 2131558757;
			
			// aapt resource value: 0x7f0d0166
			public const int TextAppearance_Design_Hint = 2131558758;
			
			// aapt resource value: 0x7f0d0167
			public const int TextAppearance_Design_Snackbar_Message = 2131558759;
			
			// aapt resource value: 0x7f0d0168
			public const int TextAppearance_Design_Tab = 2131558760;
			
			// aapt resource value: 0x7f0d00f6
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131558646;
			
			// aapt resource value: 0x7f0d00f7
			public const int TextAppearance_Widget_AppCompat_Toolbar_Subtitle = 2131558647;
			
			// aapt resource value: 0x7f0d00f8
			public const int TextAppearance_Widget_AppCompat_Toolbar_Title = 2131558648;
			
			// aapt resource value: 0x7f0d018e
			public const int TextButton = 2131558798;
			
			// aapt resource value: 0x7f0d018f
			public const int TextFontLight = 2131558799;
			
			// aapt resource value: 0x7f0d0191
			public const int TextFontRegulatory = 2131558801;
			
			// aapt resource value: 0x7f0d0190
			public const int TextFontThin = 2131558800;
			
			// aapt resource value: 0x7f0d018c
			public const int TextLabelAllCaps = 2131558796;
			
			// aapt resource value: 0x7f0d0194
			public const int TextSystemInfoFooter = 2131558804;
			
			// aapt resource value: 0x7f0d0193
			public const int TextSystemInfoLabel = 2131558803;
			
			// aapt resource value: 0x7f0d0192
			public const int TextWhiteCondensed = 2131558802;
			
			// aapt resource value: 0x7f0d018d
			public const int TextWhiteLabel = 2131558797;
			
			// aapt resource value: 0x7f0d00f9
			public const int Theme_AppCompat = 2131558649;
			
			// aapt resource value: 0x7f0d00fa
			public const int Theme_AppCompat_CompactMenu = 2131558650;
			
			// aapt resource value: 0x7f0d0004
			public const int Theme_AppCompat_DayNight = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int Theme_AppCompat_DayNight_DarkActionBar = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int Theme_AppCompat_DayNight_Dialog = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int Theme_AppCompat_DayNight_Dialog_Alert = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int Theme_AppCompat_DayNight_Dialog_MinWidth = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int Theme_AppCompat_DayNight_DialogWhenLarge = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int Theme_AppCompat_DayNight_NoActionBar = 2131558410;
			
			// aapt resource value: 0x7f0d00fb
			public const int Theme_AppCompat_Dialog = 2131558651;
			
			// aapt resource value: 0x7f0d00fc
			public const int Theme_AppCompat_Dialog_Alert = 2131558652;
			
			// aapt resource value: 0x7f0d00fd
			public const int Theme_AppCompat_Dialog_MinWidth = 2131558653;
			
			// aapt resource value: 0x7f0d00fe
			public const int Theme_AppCompat_DialogWhenLarge = 2131558654;
			
			// aapt resource value: 0x7f0d00ff
			public const int Theme_AppCompat_Light = 2131558655;
			
			// aapt resource value: 0x7f0d0100
			public const int Theme_AppCompat_Light_DarkActionBar = 2131558656;
			
			// aapt resource value: 0x7f0d0101
			public const int Theme_AppCompat_Light_Dialog = 2131558657;
			
			// aapt resource value: 0x7f0d0102
			public const int Theme_AppCompat_Light_Dialog_Alert = 2131558658;
			
			// aapt resource value: 0x7f0d0103
			public const int Theme_AppCompat_Light_Dialog_MinWidth = 2131558659;
			
			// aapt resource value: 0x7f0d0104
			public const int Theme_AppCompat_Light_DialogWhenLarge = 2131558660;
			
			// aapt resource value: 0x7f0d0105
			public const int Theme_AppCompat_Light_NoActionBar = 2131558661;
			
			// aapt resource value: 0x7f0d0106
			public const int Theme_AppCompat_NoActionBar = 2131558662;
			
			// aapt resource value: 0x7f0d0169
			public const int Theme_Design = 2131558761;
			
			// aapt resource value: 0x7f0d016a
			public const int Theme_Design_BottomSheetDialog = 2131558762;
			
			// aapt resource value: 0x7f0d016b
			public const int Theme_Design_Light = 2131558763;
			
			// aapt resource value: 0x7f0d016c
			public const int Theme_Design_Light_BottomSheetDialog = 2131558764;
			
			// aapt resource value: 0x7f0d016d
			public const int Theme_Design_Light_NoActionBar = 2131558765;
			
			// aapt resource value: 0x7f0d016e
			public const int Theme_Design_NoActionBar = 2131558766;
			
			// aapt resource value: 0x7f0d0196
			public const int Theme_PageIndicatorDefaults = 2131558806;
			
			// aapt resource value: 0x7f0d0107
			public const int ThemeOverlay_AppCompat = 2131558663;
			
			// aapt resource value: 0x7f0d0108
			public const int ThemeOverlay_AppCompat_ActionBar = 2131558664;
			
			// aapt resource value: 0x7f0d0109
			public const int ThemeOverlay_AppCompat_Dark = 2131558665;
			
			// aapt resource value: 0x7f0d010a
			public const int ThemeOverlay_AppCompat_Dark_ActionBar = 2131558666;
			
			// aapt resource value: 0x7f0d010b
			public const int ThemeOverlay_AppCompat_Dialog = 2131558667;
			
			// aapt resource value: 0x7f0d010c
			public const int ThemeOverlay_AppCompat_Dialog_Alert = 2131558668;
			
			// aapt resource value: 0x7f0d010d
			public const int ThemeOverlay_AppCompat_Light = 2131558669;
			
			// aapt resource value: 0x7f0d0188
			public const int VolumeSlider = 2131558792;
			
			// aapt resource value: 0x7f0d0197
			public const int Widget = 2131558807;
			
			// aapt resource value: 0x7f0d010e
			public const int Widget_AppCompat_ActionBar = 2131558670;
			
			// aapt resource value: 0x7f0d010f
			public const int Widget_AppCompat_ActionBar_Solid = 2131558671;
			
			// aapt resource value: 0x7f0d0110
			public const int Widget_AppCompat_ActionBar_TabBar = 2131558672;
			
			// aapt resource value: 0x7f0d0111
			public const int Widget_AppCompat_ActionBar_TabText = 2131558673;
			
			// aapt resource value: 0x7f0d0112
			public const int Widget_AppCompat_ActionBar_TabView = 2131558674;
			
			// aapt resource value: 0x7f0d0113
			public const int Widget_AppCompat_ActionButton = 2131558675;
			
			// aapt resource value: 0x7f0d0114
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131558676;
			
			// aapt resource value: 0x7f0d0115
			public const int Widget_AppCompat_ActionButton_Overflow = 2131558677;
			
			// aapt resource value: 0x7f0d0116
			public const int Widget_AppCompat_ActionMode = 2131558678;
			
			// aapt resource value: 0x7f0d0117
			public const int Widget_AppCompat_ActivityChooserView = 2131558679;
			
			// aapt resource value: 0x7f0d0118
			public const int Widget_AppCompat_AutoCompleteTextView = 2131558680;
			
			// aapt resource value: 0x7f0d0119
			public const int Widget_AppCompat_Button = 2131558681;
			
			// aapt resource value: 0x7f0d011a
			public const int Widget_AppCompat_Button_Borderless = 2131558682;
			
			// aapt resource value: 0x7f0d011b
			public const int Widget_AppCompat_Button_Borderless_Colored = 2131558683;
			
			// aapt resource value: 0x7f0d011c
			public const int Widget_AppCompat_Button_ButtonBar_AlertDialog = 2131558684;
			
			// aapt resource value: 0x7f0d011d
			public const int Widget_AppCompat_Button_Colored = 2131558685;
			
			// aapt resource value: 0x7f0d011e
			public const int Widget_AppCompat_Button_Small = 2131558686;
			
			// aapt resource value: 0x7f0d011f
			public const int Widget_AppCompat_ButtonBar = 2131558687;
			
			// aapt resource value: 0x7f0d0120
			public const int Widget_AppCompat_ButtonBar_AlertDialog = 2131558688;
			
			// aapt resource value: 0x7f0d0121
			public const int Widget_AppCompat_CompoundButton_CheckBox = 2131558689;
			
			// aapt resource value: 0x7f0d0122
			public const int Widget_AppCompat_CompoundButton_RadioButton = 2131558690;
			
			// aapt resource value: 0x7f0d0123
			public const int Widget_AppCompat_CompoundButton_Switch = 2131558691;
			
			// aapt resource value: 0x7f0d0124
			public const int Widget_AppCompat_DrawerArrowToggle = 2131558692;
			
			// aapt resource value: 0x7f0d0125
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131558693;
			
			// aapt resource value: 0x7f0d0126
			public const int Widget_AppCompat_EditText = 2131558694;
			
			// aapt resource value: 0x7f0d0127
			public const int Widget_AppCompat_ImageButton = 2131558695;
			
			// aapt resource value: 0x7f0d0128
			public const int Widget_AppCompat_Light_ActionBar = 2131558696;
			
			// aapt resource value: 0x7f0d0129
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131558697;
			
			// aapt resource value: 0x7f0d012a
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131558698;
			
			// aapt resource value: 0x7f0d012b
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131558699;
			
			// aapt resource value: 0x7f0d012c
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131558700;
			
			// aapt resource value: 0x7f0d012d
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131558701;
			
			// aapt resource value: 0x7f0d012e
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131558702;
			
			// aapt resource value: 0x7f0d012f
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131558703;
			
			// aapt resource value: 0x7f0d0130
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131558704;
			
			// aapt resource value: 0x7f0d0131
			public const int Widget_AppCompat_Light_ActionButton = 2131558705;
			
			// aapt resource value: 0x7f0d0132
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131558706;
			
			// aapt resource value: 0x7f0d0133
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131558707;
			
			// aapt resource value: 0x7f0d0134
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131558708;
			
			// aapt resource value: 0x7f0d0135
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131558709;
			
			// aapt resource value: 0x7f0d0136
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131558710;
			
			// aapt resource value: 0x7f0d0137
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131558711;
			
			// aapt resource value: 0x7f0d0138
			public const int Widget_AppCompat_Light_ListPopupWindow = 2131558712;
			
			// aapt resource value: 0x7f0d0139
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131558713;
			
			// aapt resource value: 0x7f0d013a
			public const int Widget_AppCompat_Light_PopupMenu = 2131558714;
			
			// aapt resource value: 0x7f0d013b
			public const int Widget_AppCompat_Light_PopupMenu_Overflow = 2131558715;
			
			// aapt resource value: 0x7f0d013c
			public const int Widget_AppCompat_Light_SearchView = 2131558716;
			
			// aapt resource value: 0x7f0d013d
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131558717;
			
			// aapt resource value: 0x7f0d013e
			public const int Widget_AppCompat_ListMenuView = 2131558718;
			
			// aapt resource value: 0x7f0d013f
			public const int Widget_AppCompat_ListPopupWindow = 2131558719;
			
			// aapt resource value: 0x7f0d0140
			public const int Widget_AppCompat_ListView = 2131558720;
			
			// aapt resource value: 0x7f0d0141
			public const int Widget_AppCompat_ListView_DropDown = 2131558721;
			
			// aapt resource value: 0x7f0d0142
			public const int Widget_AppCompat_ListView_Menu = 2131558722;
			
			// aapt resource value: 0x7f0d0143
			public const int Widget_AppCompat_PopupMenu = 2131558723;
			
			// aapt resource value: 0x7f0d0144
			public const int Widget_AppCompat_PopupMenu_Overflow = 2131558724;
			
			// aapt resource value: 0x7f0d0145
			public const int Widget_AppCompat_PopupWindow = 2131558725;
			
			// aapt resource value: 0x7f0d0146
			public const int Widget_AppCompat_ProgressBar = 2131558726;
			
			// aapt resource value: 0x7f0d0147
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131558727;
			
			// aapt resource value: 0x7f0d0148
			public const int Widget_AppCompat_RatingBar = 2131558728;
			
			// aapt resource value: 0x7f0d0149
			public const int Widget_AppCompat_RatingBar_Indicator = 2131558729;
			
			// aapt resource value: 0x7f0d014a
			public const int Widget_AppCompat_RatingBar_Small = 2131558730;
			
			// aapt resource value: 0x7f0d014b
			public const int Widget_AppCompat_SearchView = 2131558731;
			
			// aapt resource value: 0x7f0d014c
			public const int Widget_AppCompat_SearchView_ActionBar = 2131558732;
			
			// aapt resource value: 0x7f0d014d
			public const int Widget_AppCompat_SeekBar = 2131558733;
			
			// aapt resource value: 0x7f0d014e
			public const int Widget_AppCompat_SeekBar_Discrete = 2131558734;
			
			// aapt resource value: 0x7f0d014f
			public const int Widget_AppCompat_Spinner = 2131558735;
			
			// aapt resource value: 0x7f0d0150
			public const int Widget_AppCompat_Spinner_DropDown = 2131558736;
			
			// aapt resource value: 0x7f0d0151
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131558737;
			
			// aapt resource value: 0x7f0d0152
			public const int Widget_AppCompat_Spinner_Underlined = 2131558738;
			
			// aapt resource value: 0x7f0d0153
			public const int Widget_AppCompat_TextView_SpinnerItem = 2131558739;
			
			// aapt resource value: 0x7f0d0154
			public const int Widget_AppCompat_Toolbar = 2131558740;
			
			// aapt resource value: 0x7f0d0155
			public const int Widget_AppCompat_Toolbar_Button_Navigation = 2131558741;
			
			// aapt resource value: 0x7f0d0199
			public const int Widget_CirclePageIndicator = 2131558809;
			
			// aapt resource value: 0x7f0d017d
			public const int Widget_Compat_NotificationActionContainer = 2131558781;
			
			// aapt resource value: 0x7f0d017e
			public const int Widget_Compat_NotificationActionText = 2131558782;
			
			// aapt resource value: 0x7f0d016f
			public const int Widget_Design_AppBarLayout = 2131558767;
			
			// aapt resource value: 0x7f0d0170
			public const int Widget_Design_BottomNavigationView = 2131558768;
			
			// aapt resource value: 0x7f0d0171
			public const int Widget_Design_BottomSheet_Modal = 2131558769;
			
			// aapt resource value: 0x7f0d0172
			public const int Widget_Design_CollapsingToolbar = 2131558770;
			
			// aapt resource value: 0x7f0d0173
			public const int Widget_Design_CoordinatorLayout = 2131558771;
			
			// aapt resource value: 0x7f0d0174
			public const int Widget_Design_FloatingActionButton = 2131558772;
			
			// aapt resource value: 0x7f0d0175
			public const int Widget_Design_NavigationView = 2131558773;
			
			// aapt resource value: 0x7f0d0176
			public const int Widget_Design_ScrimInsetsFrameLayout = 2131558774;
			
			// aapt resource value: 0x7f0d0177
			public const int Widget_Design_Snackbar = 2131558775;
			
			// aapt resource value: 0x7f0d015b
			public const int Widget_Design_TabLayout = 2131558747;
			
			// aapt resource value: 0x7f0d0178
			public const int Widget_Design_TextInputLayout = 2131558776;
			
			// aapt resource value: 0x7f0d0198
			public const int Widget_TitlePageIndicator = 2131558808;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable
		{
			public const int ActionBar_background = 10;
			public const int ActionBar_backgroundSplit = 12;
			public const int ActionBar_backgroundStacked = 11;
			public const int ActionBar_contentInsetEnd = 21;
			public const int ActionBar_contentInsetEndWithActions = 25;
			public const int ActionBar_contentInsetLeft = 22;
			public const int ActionBar_contentInsetRight = 23;
			public const int ActionBar_contentInsetStart = 20;
			public const int ActionBar_contentInsetStartWithNavigation = 24;
			public const int ActionBar_customNavigationLayout = 13;
			public const int ActionBar_displayOptions = 3;
			public const int ActionBar_divider = 9;
			public const int ActionBar_elevation = 26;
			public const int ActionBar_height = 0;
			public const int ActionBar_hideOnContentScroll = 19;
			public const int ActionBar_homeAsUpIndicator = 28;
			public const int ActionBar_homeLayout = 14;
			public const int ActionBar_icon = 7;
			public const int ActionBar_indeterminateProgressStyle = 16;
			public const int ActionBar_itemPadding = 18;
			public const int ActionBar_logo = 8;
			public const int ActionBar_navigationMode = 2;
			public const int ActionBar_popupTheme = 27;
			public const int ActionBar_progressBarPadding = 17;
			public const int ActionBar_progressBarStyle = 15;
			public const int ActionBar_subtitle = 4;
			public const int ActionBar_subtitleTextStyle = 6;
			public const int ActionBar_title = 1;
			public const int ActionBar_titleTextStyle = 5;
			public const int ActionBarLayout_android_layout_gravity = 0;
			public const int ActionMenuItemView_android_minWidth = 0;
			public static int[] ActionMenuView;
			public const int ActionMode_background = 3;
			public const int ActionMode_backgroundSplit = 4;
			public const int ActionMode_closeItemLayout = 5;
			public const int ActionMode_height = 0;
			public const int ActionMode_subtitleTextStyle = 2;
			public const int ActionMode_titleTextStyle = 1;
			public const int ActivityChooserView_expandActivityOverflowButtonDrawable = 1;
			public const int ActivityChooserView_initialActivityCount = 0;
			public const int AlertDialog_android_layout = 0;
			public const int AlertDialog_buttonPanelSideLayout = 1;
			public const int AlertDialog_listItemLayout = 5;
			public const int AlertDialog_listLayout = 2;
			public const int AlertDialog_multiChoiceItemLayout = 3;
			public const int AlertDialog_showTitle = 6;
			public const int AlertDialog_singleChoiceItemLayout = 4;
			public const int AppBarLayout_android_background = 0;
			public const int AppBarLayout_android_keyboardNavigationCluster = 2;
			public const int AppBarLayout_android_touchscreenBlocksFocus = 1;
			public const int AppBarLayout_elevation = 3;
			public const int AppBarLayout_expanded = 4;
			public const int AppBarLayoutStates_state_collapsed = 0;
			public const int AppBarLayoutStates_state_collapsible = 1;
			public const int AppBarLayout_Layout_layout_scrollFlags = 0;
			public const int AppBarLayout_Layout_layout_scrollInterpolator = 1;
			public const int AppCompatImageView_android_src = 0;
			public const int AppCompatImageView_srcCompat = 1;
			public const int AppCompatImageView_tint = 2;
			public const int AppCompatImageView_tintMode = 3;
			public const int AppCompatSeekBar_android_thumb = 0;
			public const int AppCompatSeekBar_tickMark = 1;
			public const int AppCompatSeekBar_tickMarkTint = 2;
			public const int AppCompatSeekBar_tickMarkTintMode = 3;
			public const int AppCompatTextHelper_android_drawableBottom = 2;
			public const int AppCompatTextHelper_android_drawableEnd = 6;
			public const int AppCompatTextHelper_android_drawableLeft = 3;
			public const int AppCompatTextHelper_android_drawableRight = 4;
			public const int AppCompatTextHelper_android_drawableStart = 5;
			public const int AppCompatTextHelper_android_drawableTop = 1;
			public const int AppCompatTextHelper_android_textAppearance = 0;
			public const int AppCompatTextView_android_textAppearance = 0;
			public const int AppCompatTextView_autoSizeMaxTextSize = 6;
			public const int AppCompatTextView_autoSizeMinTextSize = 5;
			public const int AppCompatTextView_autoSizePresetSizes = 4;
			public const int AppCompatTextView_autoSizeStepGranularity = 3;
			public const int AppCompatTextView_autoSizeTextType = 2;
			public const int AppCompatTextView_fontFamily = 7;
			public const int AppCompatTextView_textAllCaps = 1;
			public const int AppCompatTheme_actionBarDivider = 23;
			public const int AppCompatTheme_actionBarItemBackground = 24;
			public const int AppCompatTheme_actionBarPopupTheme = 17;
			public const int AppCompatTheme_actionBarSize = 22;
			public const int AppCompatTheme_actionBarSplitStyle = 19;
			public const int AppCompatTheme_actionBarStyle = 18;
			public const int AppCompatTheme_actionBarTabBarStyle = 13;
			public const int AppCompatTheme_actionBarTabStyle = 12;
			public const int AppCompatTheme_actionBarTabTextStyle = 14;
			public const int AppCompatTheme_actionBarTheme = 20;
			public const int AppCompatTheme_actionBarWidgetTheme = 21;
			public const int AppCompatTheme_actionButtonStyle = 50;
			public const int AppCompatTheme_actionDropDownStyle = 46;
			public const int AppCompatTheme_actionMenuTextAppearance = 25;
			public const int AppCompatTheme_actionMenuTextColor = 26;
			public const int AppCompatTheme_actionModeBackground = 29;
			public const int AppCompatTheme_actionModeCloseButtonStyle = 28;
			public const int AppCompatTheme_actionModeCloseDrawable = 31;
			public const int AppCompatTheme_actionModeCopyDrawable = 33;
			public const int AppCompatTheme_actionModeCutDrawable = 32;
			public const int AppCompatTheme_actionModeFindDrawable = 37;
			public const int AppCompatTheme_actionModePasteDrawable = 34;
			public const int AppCompatTheme_actionModePopupWindowStyle = 39;
			public const int AppCompatTheme_actionModeSelectAllDrawable = 35;
			public const int AppCompatTheme_actionModeShareDrawable = 36;
			public const int AppCompatTheme_actionModeSplitBackground = 30;
			public const int AppCompatTheme_actionModeStyle = 27;
			public const int AppCompatTheme_actionModeWebSearchDrawable = 38;
			public const int AppCompatTheme_actionOverflowButtonStyle = 15;
			public const int AppCompatTheme_actionOverflowMenuStyle = 16;
			public const int AppCompatTheme_activityChooserViewStyle = 58;
			public const int AppCompatTheme_alertDialogButtonGroupStyle = 95;
			public const int AppCompatTheme_alertDialogCenterButtons = 96;
			public const int AppCompatTheme_alertDialogStyle = 94;
			public const int AppCompatTheme_alertDialogTheme = 97;
			public const int AppCompatTheme_android_windowAnimationStyle = 1;
			public const int AppCompatTheme_android_windowIsFloating = 0;
			public const int AppCompatTheme_autoCompleteTextViewStyle = 102;
			public const int AppCompatTheme_borderlessButtonStyle = 55;
			public const int AppCompatTheme_buttonBarButtonStyle = 52;
			public const int AppCompatTheme_buttonBarNegativeButtonStyle = 100;
			public const int AppCompatTheme_buttonBarNeutralButtonStyle = 101;
			public const int AppCompatTheme_buttonBarPositiveButtonStyle = 99;
			public const int AppCompatTheme_buttonBarStyle = 51;
			public const int AppCompatTheme_buttonStyle = 103;
			public const int AppCompatTheme_buttonStyleSmall = 104;
			public const int AppCompatTheme_checkboxStyle = 105;
			public const int AppCompatTheme_checkedTextViewStyle = 106;
			public const int AppCompatTheme_colorAccent = 86;
			public const int AppCompatTheme_colorBackgroundFloating = 93;
			public const int AppCompatTheme_colorButtonNormal = 90;
			public const int AppCompatTheme_colorControlActivated = 88;
			public const int AppCompatTheme_colorControlHighlight = 89;
			public const int AppCompatTheme_colorControlNormal = 87;
			public const int AppCompatTheme_colorError = 118;
			public const int AppCompatTheme_colorPrimary = 84;
			public const int AppCompatTheme_colorPrimaryDark = 85;
			public const int AppCompatTheme_colorSwitchThumbNormal = 91;
			public const int AppCompatTheme_controlBackground = 92;
			public const int AppCompatTheme_dialogPreferredPadding = 44;
			public const int AppCompatTheme_dialogTheme = 43;
			public const int AppCompatTheme_dividerHorizontal = 57;
			public const int AppCompatTheme_dividerVertical = 56;
			public const int AppCompatTheme_dropDownListViewStyle = 75;
			public const int AppCompatTheme_dropdownListPreferredItemHeight = 47;
			public const int AppCompatTheme_editTextBackground = 64;
			public const int AppCompatTheme_editTextColor = 63;
			public const int AppCompatTheme_editTextStyle = 107;
			public const int AppCompatTheme_homeAsUpIndicator = 49;
			public const int AppCompatTheme_imageButtonStyle = 65;
			public const int AppCompatTheme_listChoiceBackgroundIndicator = 83;
			public const int AppCompatTheme_listDividerAlertDialog = 45;
			public const int AppCompatTheme_listMenuViewStyle = 115;
			public const int AppCompatTheme_listPopupWindowStyle = 76;
			public const int AppCompatTheme_listPreferredItemHeight = 70;
			public const int AppCompatTheme_listPreferredItemHeightLarge = 72;
			public const int AppCompatTheme_listPreferredItemHeightSmall = 71;
			public const int AppCompatTheme_listPreferredItemPaddingLeft = 73;
			public const int AppCompatTheme_listPreferredItemPaddingRight = 74;
			public const int AppCompatTheme_panelBackground = 80;
			public const int AppCompatTheme_panelMenuListTheme = 82;
			public const int AppCompatTheme_panelMenuListWidth = 81;
			public const int AppCompatTheme_popupMenuStyle = 61;
			public const int AppCompatTheme_popupWindowStyle = 62;
			public const int AppCompatTheme_radioButtonStyle = 108;
			public const int AppCompatTheme_ratingBarStyle = 109;
			public const int AppCompatTheme_ratingBarStyleIndicator = 110;
			public const int AppCompatTheme_ratingBarStyleSmall = 111;
			public const int AppCompatTheme_searchViewStyle = 69;
			public const int AppCompatTheme_seekBarStyle = 112;
			public const int AppCompatTheme_selectableItemBackground = 53;
			public const int AppCompatTheme_selectableItemBackgroundBorderless = 54;
			public const int AppCompatTheme_spinnerDropDownItemStyle = 48;
			public const int AppCompatTheme_spinnerStyle = 113;
			public const int AppCompatTheme_switchStyle = 114;
			public const int AppCompatTheme_textAppearanceLargePopupMenu = 40;
			public const int AppCompatTheme_textAppearanceListItem = 77;
			public const int AppCompatTheme_textAppearanceListItemSecondary = 78;
			public const int AppCompatTheme_textAppearanceListItemSmall = 79;
			public const int AppCompatTheme_textAppearancePopupMenuHeader = 42;
			public const int AppCompatTheme_textAppearanceSearchResultSubtitle = 67;
			public const int AppCompatTheme_textAppearanceSearchResultTitle = 66;
			public const int AppCompatTheme_textAppearanceSmallPopupMenu = 41;
			public const int AppCompatTheme_textColorAlertDialogListItem = 98;
			public const int AppCompatTheme_textColorSearchUrl = 68;
			public const int AppCompatTheme_toolbarNavigationButtonStyle = 60;
			public const int AppCompatTheme_toolbarStyle = 59;
			public const int AppCompatTheme_tooltipForegroundColor = 117;
			public const int AppCompatTheme_tooltipFrameBackground = 116;
			public const int AppCompatTheme_windowActionBar = 2;
			public const int AppCompatTheme_windowActionBarOverlay = 4;
			public const int AppCompatTheme_windowActionModeOverlay = 5;
			public const int AppCompatTheme_windowFixedHeightMajor = 9;
			public const int AppCompatTheme_windowFixedHeightMinor = 7;
			public const int AppCompatTheme_windowFixedWidthMajor = 6;
			public const int AppCompatTheme_windowFixedWidthMinor = 8;
			public const int AppCompatTheme_windowMinWidthMajor = 10;
			public const int AppCompatTheme_windowMinWidthMinor = 11;
			public const int AppCompatTheme_windowNoTitle = 3;
			public const int BottomNavigationView_elevation = 0;
			public const int BottomNavigationView_itemBackground = 4;
			public const int BottomNavigationView_itemIconTint = 2;
			public const int BottomNavigationView_itemTextColor = 3;
			public const int BottomNavigationView_menu = 1;
			public const int BottomSheetBehavior_Layout_behavior_hideable = 1;
			public const int BottomSheetBehavior_Layout_behavior_peekHeight = 0;
			public const int BottomSheetBehavior_Layout_behavior_skipCollapsed = 2;
			public const int ButtonBarLayout_allowStacking = 0;
			public const int CirclePageIndicator_centered = 0;
			public const int CirclePageIndicator_fillColor = 1;
			public const int CirclePageIndicator_orientation = 3;
			public const int CirclePageIndicator_pageColor = 2;
			public const int CirclePageIndicator_radius = 4;
			public const int CirclePageIndicator_snap = 5;
			public const int CirclePageIndicator_strokeColor = 6;
			public const int CirclePageIndicator_strokeWidth = 7;
			public const int ClickableRowControl_ImageSource = 0;
			public const int CollapsingToolbarLayout_collapsedTitleGravity = 13;
			public const int CollapsingToolbarLayout_collapsedTitleTextAppearance = 7;
			public const int CollapsingToolbarLayout_contentScrim = 8;
			public const int CollapsingToolbarLayout_expandedTitleGravity = 14;
			public const int CollapsingToolbarLayout_expandedTitleMargin = 1;
			public const int CollapsingToolbarLayout_expandedTitleMarginBottom = 5;
			public const int CollapsingToolbarLayout_expandedTitleMarginEnd = 4;
			public const int CollapsingToolbarLayout_expandedTitleMarginStart = 2;
			public const int CollapsingToolbarLayout_expandedTitleMarginTop = 3;
			public const int CollapsingToolbarLayout_expandedTitleTextAppearance = 6;
			public const int CollapsingToolbarLayout_scrimAnimationDuration = 12;
			public const int CollapsingToolbarLayout_scrimVisibleHeightTrigger = 11;
			public const int CollapsingToolbarLayout_statusBarScrim = 9;
			public const int CollapsingToolbarLayout_title = 0;
			public const int CollapsingToolbarLayout_titleEnabled = 15;
			public const int CollapsingToolbarLayout_toolbarId = 10;
			public const int CollapsingToolbarLayout_Layout_layout_collapseMode = 0;
			public const int CollapsingToolbarLayout_Layout_layout_collapseParallaxMultiplier = 1;
			public const int ColorStateListItem_alpha = 2;
			public const int ColorStateListItem_android_alpha = 1;
			public const int ColorStateListItem_android_color = 0;
			public const int CompoundButton_android_button = 0;
			public const int CompoundButton_buttonTint = 1;
			public const int CompoundButton_buttonTintMode = 2;
			public const int CoordinatorLayout_keylines = 0;
			public const int CoordinatorLayout_statusBarBackground = 1;
			public const int CoordinatorLayout_Layout_android_layout_gravity = 0;
			public const int CoordinatorLayout_Layout_layout_anchor = 2;
			public const int CoordinatorLayout_Layout_layout_anchorGravity = 4;
			public const int CoordinatorLayout_Layout_layout_behavior = 1;
			public const int CoordinatorLayout_Layout_layout_dodgeInsetEdges = 6;
			public const int CoordinatorLayout_Layout_layout_insetEdge = 5;
			public const int CoordinatorLayout_Layout_layout_keyline = 3;
			public const int DesignTheme_bottomSheetDialogTheme = 0;
			public const int DesignTheme_bottomSheetStyle = 1;
			public const int DesignTheme_textColorError = 2;
			public const int DrawerArrowToggle_arrowHeadLength = 4;
			public const int DrawerArrowToggle_arrowShaftLength = 5;
			public const int DrawerArrowToggle_barLength = 6;
			public const int DrawerArrowToggle_color = 0;
			public const int DrawerArrowToggle_drawableSize = 2;
			public const int DrawerArrowToggle_gapBetweenBars = 3;
			public const int DrawerArrowToggle_spinBars = 1;
			public const int DrawerArrowToggle_thickness = 7;
			public const int FloatingActionButton_backgroundTint = 1;
			public const int FloatingActionButton_backgroundTintMode = 2;
			public const int FloatingActionButton_borderWidth = 6;
			public const int FloatingActionButton_elevation = 0;
			public const int FloatingActionButton_fabSize = 4;
			public const int FloatingActionButton_pressedTranslationZ = 5;
			public const int FloatingActionButton_rippleColor = 3;
			public const int FloatingActionButton_useCompatPadding = 7;
			public const int FloatingActionButton_Behavior_Layout_behavior_autoHide = 0;
			public const int FontFamily_fontProviderAuthority = 0;
			public const int FontFamily_fontProviderCerts = 3;
			public const int FontFamily_fontProviderFetchStrategy = 4;
			public const int FontFamily_fontProviderFetchTimeout = 5;
			public const int FontFamily_fontProviderPackage = 1;
			public const int FontFamily_fontProviderQuery = 2;
			public const int FontFamilyFont_android_font = 0;
			public const int FontFamilyFont_android_fontStyle = 2;
			public const int FontFamilyFont_android_fontWeight = 1;
			public const int FontFamilyFont_font = 4;
			public const int FontFamilyFont_fontStyle = 3;
			public const int FontFamilyFont_fontWeight = 5;
			public const int ForegroundLinearLayout_android_foreground = 0;
			public const int ForegroundLinearLayout_android_foregroundGravity = 1;
			public const int ForegroundLinearLayout_foregroundInsidePadding = 2;
			public const int LinearLayoutCompat_android_baselineAligned = 2;
			public const int LinearLayoutCompat_android_baselineAlignedChildIndex = 3;
			public const int LinearLayoutCompat_android_gravity = 0;
			public const int LinearLayoutCompat_android_orientation = 1;
			public const int LinearLayoutCompat_android_weightSum = 4;
			public const int LinearLayoutCompat_divider = 5;
			public const int LinearLayoutCompat_dividerPadding = 8;
			public const int LinearLayoutCompat_measureWithLargestChild = 6;
			public const int LinearLayoutCompat_showDividers = 7;
			public const int LinearLayoutCompat_Layout_android_layout_gravity = 0;
			public const int LinearLayoutCompat_Layout_android_layout_height = 2;
			public const int LinearLayoutCompat_Layout_android_layout_weight = 3;
			public const int LinearLayoutCompat_Layout_android_layout_width = 1;
			public const int ListPopupWindow_android_dropDownHorizontalOffset = 0;
			public const int ListPopupWindow_android_dropDownVerticalOffset = 1;
			public const int LoadingImageView_circleCrop = 2;
			public const int LoadingImageView_imageAspectRatio = 1;
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			public const int MapAttrs_ambientEnabled = 16;
			public const int MapAttrs_cameraBearing = 1;
			public const int MapAttrs_cameraMaxZoomPreference = 18;
			public const int MapAttrs_cameraMinZoomPreference = 17;
			public const int MapAttrs_cameraTargetLat = 2;
			public const int MapAttrs_cameraTargetLng = 3;
			public const int MapAttrs_cameraTilt = 4;
			public const int MapAttrs_cameraZoom = 5;
			public const int MapAttrs_latLngBoundsNorthEastLatitude = 21;
			public const int MapAttrs_latLngBoundsNorthEastLongitude = 22;
			public const int MapAttrs_latLngBoundsSouthWestLatitude = 19;
			public const int MapAttrs_latLngBoundsSouthWestLongitude = 20;
			public const int MapAttrs_liteMode = 6;
			public const int MapAttrs_mapType = 0;
			public const int MapAttrs_uiCompass = 7;
			public const int MapAttrs_uiMapToolbar = 15;
			public const int MapAttrs_uiRotateGestures = 8;
			public const int MapAttrs_uiScrollGestures = 9;
			public const int MapAttrs_uiTiltGestures = 10;
			public const int MapAttrs_uiZoomControls = 11;
			public const int MapAttrs_uiZoomGestures = 12;
			public const int MapAttrs_useViewLifecycle = 13;
			public const int MapAttrs_zOrderOnTop = 14;
			public const int MenuGroup_android_checkableBehavior = 5;
			public const int MenuGroup_android_enabled = 0;
			public const int MenuGroup_android_id = 1;
			public const int MenuGroup_android_menuCategory = 3;
			public const int MenuGroup_android_orderInCategory = 4;
			public const int MenuGroup_android_visible = 2;
			public const int MenuItem_actionLayout = 16;
			public const int MenuItem_actionProviderClass = 18;
			public const int MenuItem_actionViewClass = 17;
			public const int MenuItem_alphabeticModifiers = 13;
			public const int MenuItem_android_alphabeticShortcut = 9;
			public const int MenuItem_android_checkable = 11;
			public const int MenuItem_android_checked = 3;
			public const int MenuItem_android_enabled = 1;
			public const int MenuItem_android_icon = 0;
			public const int MenuItem_android_id = 2;
			public const int MenuItem_android_menuCategory = 5;
			public const int MenuItem_android_numericShortcut = 10;
			public const int MenuItem_android_onClick = 12;
			public const int MenuItem_android_orderInCategory = 6;
			public const int MenuItem_android_title = 7;
			public const int MenuItem_android_titleCondensed = 8;
			public const int MenuItem_android_visible = 4;
			public const int MenuItem_contentDescription = 19;
			public const int MenuItem_iconTint = 21;
			public const int MenuItem_iconTintMode = 22;
			public const int MenuItem_numericModifiers = 14;
			public const int MenuItem_showAsAction = 15;
			public const int MenuItem_tooltipText = 20;
			public const int MenuView_android_headerBackground = 4;
			public const int MenuView_android_horizontalDivider = 2;
			public const int MenuView_android_itemBackground = 5;
			public const int MenuView_android_itemIconDisabledAlpha = 6;
			public const int MenuView_android_itemTextAppearance = 1;
			public const int MenuView_android_verticalDivider = 3;
			public const int MenuView_android_windowAnimationStyle = 0;
			public const int MenuView_preserveIconSpacing = 7;
			public const int MenuView_subMenuArrow = 8;
			public const int MvxBinding_MvxBind = 0;
			public const int MvxBinding_MvxLang = 1;
			public const int MvxControl_MvxTemplate = 0;
			public const int MvxExpandableListView_MvxGroupItemTemplate = 0;
			public const int MvxListView_MvxDropDownItemTemplate = 1;
			public const int MvxListView_MvxItemTemplate = 0;
			public const int NavigationView_android_background = 0;
			public const int NavigationView_android_fitsSystemWindows = 1;
			public const int NavigationView_android_maxWidth = 2;
			public const int NavigationView_elevation = 3;
			public const int NavigationView_headerLayout = 9;
			public const int NavigationView_itemBackground = 7;
			public const int NavigationView_itemIconTint = 5;
			public const int NavigationView_itemTextAppearance = 8;
			public const int NavigationView_itemTextColor = 6;
			public const int NavigationView_menu = 4;
			public const int PopupWindow_android_popupAnimationStyle = 1;
			public const int PopupWindow_android_popupBackground = 0;
			public const int PopupWindow_overlapAnchor = 2;
			public const int PopupWindowBackgroundState_state_above_anchor = 0;
			public const int RecycleListView_paddingBottomNoButtons = 0;
			public const int RecycleListView_paddingTopNoTitle = 1;
			public const int RecyclerView_android_descendantFocusability = 1;
			public const int RecyclerView_android_orientation = 0;
			public const int RecyclerView_fastScrollEnabled = 6;
			public const int RecyclerView_fastScrollHorizontalThumbDrawable = 9;
			public const int RecyclerView_fastScrollHorizontalTrackDrawable = 10;
			public const int RecyclerView_fastScrollVerticalThumbDrawable = 7;
			public const int RecyclerView_fastScrollVerticalTrackDrawable = 8;
			public const int RecyclerView_layoutManager = 2;
			public const int RecyclerView_reverseLayout = 4;
			public const int RecyclerView_spanCount = 3;
			public const int RecyclerView_stackFromEnd = 5;
			public const int ScrimInsetsFrameLayout_insetForeground = 0;
			public const int ScrollingViewBehavior_Layout_behavior_overlapTop = 0;
			public const int SearchView_android_focusable = 0;
			public const int SearchView_android_imeOptions = 3;
			public const int SearchView_android_inputType = 2;
			public const int SearchView_android_maxWidth = 1;
			public const int SearchView_closeIcon = 8;
			public const int SearchView_commitIcon = 13;
			public const int SearchView_defaultQueryHint = 7;
			public const int SearchView_goIcon = 9;
			public const int SearchView_iconifiedByDefault = 5;
			public const int SearchView_layout = 4;
			public const int SearchView_queryBackground = 15;
			public const int SearchView_queryHint = 6;
			public const int SearchView_searchHintIcon = 11;
			public const int SearchView_searchIcon = 10;
			public const int SearchView_submitBackground = 16;
			public const int SearchView_suggestionRowLayout = 14;
			public const int SearchView_voiceIcon = 12;
			public const int SignInButton_buttonSize = 0;
			public const int SignInButton_colorScheme = 1;
			public const int SignInButton_scopeUris = 2;
			public const int SnackbarLayout_android_maxWidth = 0;
			public const int SnackbarLayout_elevation = 1;
			public const int SnackbarLayout_maxActionInlineWidth = 2;
			public const int Spinner_android_dropDownWidth = 3;
			public const int Spinner_android_entries = 0;
			public const int Spinner_android_popupBackground = 1;
			public const int Spinner_android_prompt = 2;
			public const int Spinner_popupTheme = 4;
			public const int SwitchCompat_android_textOff = 1;
			public const int SwitchCompat_android_textOn = 0;
			public const int SwitchCompat_android_thumb = 2;
			public const int SwitchCompat_showText = 13;
			public const int SwitchCompat_splitTrack = 12;
			public const int SwitchCompat_switchMinWidth = 10;
			public const int SwitchCompat_switchPadding = 11;
			public const int SwitchCompat_switchTextAppearance = 9;
			public const int SwitchCompat_thumbTextPadding = 8;
			public const int SwitchCompat_thumbTint = 3;
			public const int SwitchCompat_thumbTintMode = 4;
			public const int SwitchCompat_track = 5;
			public const int SwitchCompat_trackTint = 6;
			public const int SwitchCompat_trackTintMode = 7;
			public const int TabItem_android_icon = 0;
			public const int TabItem_android_layout = 1;
			public const int TabItem_android_text = 2;
			public const int TabLayout_tabBackground = 3;
			public const int TabLayout_tabContentStart = 2;
			public const int TabLayout_tabGravity = 5;
			public const int TabLayout_tabIndicatorColor = 0;
			public const int TabLayout_tabIndicatorHeight = 1;
			public const int TabLayout_tabMaxWidth = 7;
			public const int TabLayout_tabMinWidth = 6;
			public const int TabLayout_tabMode = 4;
			public const int TabLayout_tabPadding = 15;
			public const int TabLayout_tabPaddingBottom = 14;
			public const int TabLayout_tabPaddingEnd = 13;
			public const int TabLayout_tabPaddingStart = 11;
			public const int TabLayout_tabPaddingTop = 12;
			public const int TabLayout_tabSelectedTextColor = 10;
			public const int TabLayout_tabTextAppearance = 8;
			public const int TabLayout_tabTextColor = 9;
			public const int TextAppearance_android_fontFamily = 10;
			public const int TextAppearance_android_shadowColor = 6;
			public const int TextAppearance_android_shadowDx = 7;
			public const int TextAppearance_android_shadowDy = 8;
			public const int TextAppearance_android_shadowRadius = 9;
			public const int TextAppearance_android_textColor = 3;
			public const int TextAppearance_android_textColorHint = 4;
			public const int TextAppearance_android_textColorLink = 5;
			public const int TextAppearance_android_textSize = 0;
			public const int TextAppearance_android_textStyle = 2;
			public const int TextAppearance_android_typeface = 1;
			public const int TextAppearance_fontFamily = 12;
			public const int TextAppearance_textAllCaps = 11;
			public const int TextInputLayout_android_hint = 1;
			public const int TextInputLayout_android_textColorHint = 0;
			public const int TextInputLayout_counterEnabled = 6;
			public const int TextInputLayout_counterMaxLength = 7;
			public const int TextInputLayout_counterOverflowTextAppearance = 9;
			public const int TextInputLayout_counterTextAppearance = 8;
			public const int TextInputLayout_errorEnabled = 4;
			public const int TextInputLayout_errorTextAppearance = 5;
			public const int TextInputLayout_hintAnimationEnabled = 10;
			public const int TextInputLayout_hintEnabled = 3;
			public const int TextInputLayout_hintTextAppearance = 2;
			public const int TextInputLayout_passwordToggleContentDescription = 13;
			public const int TextInputLayout_passwordToggleDrawable = 12;
			public const int TextInputLayout_passwordToggleEnabled = 11;
			public const int TextInputLayout_passwordToggleTint = 14;
			public const int TextInputLayout_passwordToggleTintMode = 15;
			public const int TitlePageIndicator_clipPadding = 0;
			public const int TitlePageIndicator_footerColor = 1;
			public const int TitlePageIndicator_footerIndicatorHeight = 4;
			public const int TitlePageIndicator_footerIndicatorStyle = 3;
			public const int TitlePageIndicator_footerIndicatorUnderlinePadding = 5;
			public const int TitlePageIndicator_footerLineHeight = 2;
			public const int TitlePageIndicator_footerPadding = 6;
			public const int TitlePageIndicator_selectedBold = 8;
			public const int TitlePageIndicator_selectedColor = 7;
			public const int TitlePageIndicator_textColor = 9;
			public const int TitlePageIndicator_textSize = 10;
			public const int TitlePageIndicator_titlePadding = 11;
			public const int TitlePageIndicator_topPadding = 12;
			public const int Toolbar_android_gravity = 0;
			public const int Toolbar_android_minHeight = 1;
			public const int Toolbar_buttonGravity = 21;
			public const int Toolbar_collapseContentDescription = 23;
			public const int Toolbar_collapseIcon = 22;
			public const int Toolbar_contentInsetEnd = 6;
			public const int Toolbar_contentInsetEndWithActions = 10;
			public const int Toolbar_contentInsetLeft = 7;
			public const int Toolbar_contentInsetRight = 8;
			public const int Toolbar_contentInsetStart = 5;
			public const int Toolbar_contentInsetStartWithNavigation = 9;
			public const int Toolbar_logo = 4;
			public const int Toolbar_logoDescription = 26;
			public const int Toolbar_maxButtonHeight = 20;
			public const int Toolbar_navigationContentDescription = 25;
			public const int Toolbar_navigationIcon = 24;
			public const int Toolbar_popupTheme = 11;
			public const int Toolbar_subtitle = 3;
			public const int Toolbar_subtitleTextAppearance = 13;
			public const int Toolbar_subtitleTextColor = 28;
			public const int Toolbar_title = 2;
			public const int Toolbar_titleMargin = 14;
			public const int Toolbar_titleMarginBottom = 18;
			public const int Toolbar_titleMarginEnd = 16;
			public const int Toolbar_titleMarginStart = 15;
			public const int Toolbar_titleMarginTop = 17;
			public const int Toolbar_titleMargins = 19;
			public const int Toolbar_titleTextAppearance = 12;
			public const int Toolbar_titleTextColor = 27;
			public const int View_android_focusable = 1;
			public const int View_android_theme = 0;
			public const int View_paddingEnd = 3;
			public const int View_paddingStart = 2;
			public const int View_theme = 4;
			public const int ViewBackgroundHelper_android_background = 0;
			public const int ViewBackgroundHelper_backgroundTint = 1;
			public const int ViewBackgroundHelper_backgroundTintMode = 2;
			public const int ViewPagerIndicator_vpiCirclePageIndicatorStyle = 0;
			public const int ViewPagerIndicator_vpiTabPageIndicatorStyle = 2;
			public const int ViewPagerIndicator_vpiTabTextStyle = 3;
			public const int ViewPagerIndicator_vpiTitlePageIndicatorStyle = 1;
			public const int ViewStubCompat_android_id = 0;
			public const int ViewStubCompat_android_inflatedId = 2;
			public const int ViewStubCompat_android_layout = 1;
			
			public static int[] ActionBar = new int[] {
					2130772007,
					2130772009,
					2130772010,
					2130772011,
					2130772012,
					2130772013,
					2130772014,
					2130772015,
					2130772016,
					2130772017,
					2130772018,
					2130772019,
					2130772020,
					2130772021,
					2130772022,
					2130772023,
					2130772024,
					2130772025,
					2130772026,
					2130772027,
					2130772028,
					2130772029,
					2130772030,
					2130772031,
					2130772032,
					2130772033,
					2130772034,
					2130772035,
					2130772105};
			
			public static int[] ActionBarLayout = new int[] {
					16842931};
			
			public static int[] ActionMenuItemView = new int[] {
					16843071};
			
			public static int[] ActionMode = new int[] {
					2130772007,
					2130772013,
					2130772014,
					2130772018,
					2130772020,
					2130772036};
			
			public static int[] ActivityChooserView = new int[] {
					2130772037,
					2130772038};
			
			public static int[] AlertDialog = new int[] {
					16842994,
					2130772039,
					2130772040,
					2130772041,
					2130772042,
					2130772043,
					2130772044};
			
			public static int[] AppBarLayout = new int[] {
					16842964,
					16843919,
					16844096,
					2130772034,
					2130772252};
			
			public static int[] AppBarLayoutStates = new int[] {
					2130772253,
					2130772254};
			
			public static int[] AppBarLayout_Layout = new int[] {
					2130772255,
					2130772256};
			
			public static int[] AppCompatImageView = new int[] {
					16843033,
					2130772045,
					2130772046,
					2130772047};
			
			public static int[] AppCompatSeekBar = new int[] {
					16843074,
					2130772048,
					2130772049,
					2130772050};
			
			public static int[] AppCompatTextHelper = new int[] {
					16842804,
					16843117,
					16843118,
					16843119,
					16843120,
					16843666,
					16843667};
			
			public static int[] AppCompatTextView = new int[] {
					16842804,
					2130772051,
					2130772052,
					2130772053,
					2130772054,
					2130772055,
					2130772056,
					2130772057};
			
			public static int[] AppCompatTheme = new int[] {
					16842839,
					16842926,
					2130772058,
					2130772059,
					2130772060,
					2130772061,
					2130772062,
					2130772063,
					2130772064,
					2130772065,
					2130772066,
					2130772067,
					2130772068,
					2130772069,
					2130772070,
					2130772071,
					2130772072,
					2130772073,
					2130772074,
					2130772075,
					2130772076,
					2130772077,
					2130772078,
					2130772079,
					2130772080,
					2130772081,
					2130772082,
					2130772083,
					2130772084,
					2130772085,
					2130772086,
					2130772087,
					2130772088,
					2130772089,
					2130772090,
					2130772091,
					2130772092,
					2130772093,
					2130772094,
					2130772095,
					2130772096,
					2130772097,
					2130772098,
					2130772099,
					2130772100,
					2130772101,
					2130772102,
					2130772103,
					2130772104,
					2130772105,
					2130772106,
					2130772107,
					2130772108,
					2130772109,
					2130772110,
					2130772111,
					2130772112,
					2130772113,
					2130772114,
					2130772115,
					2130772116,
					2130772117,
					2130772118,
					2130772119,
					2130772120,
					2130772121,
					2130772122,
					2130772123,
					2130772124,
					2130772125,
					2130772126,
					2130772127,
					2130772128,
					2130772129,
					2130772130,
					2130772131,
					2130772132,
					2130772133,
					2130772134,
					2130772135,
					2130772136,
					2130772137,
					2130772138,
					2130772139,
					2130772140,
					2130772141,
					2130772142,
					2130772143,
					2130772144,
					2130772145,
					2130772146,
					2130772147,
					2130772148,
					2130772149,
					2130772150,
					2130772151,
					2130772152,
					2130772153,
					2130772154,
					2130772155,
					2130772156,
					2130772157,
					2130772158,
					2130772159,
					2130772160,
					2130772161,
					2130772162,
					2130772163,
					2130772164,
					2130772165,
					2130772166,
					2130772167,
					2130772168,
					2130772169,
					2130772170,
					2130772171,
					2130772172,
					2130772173,
					2130772174};
			
			public static int[] BottomNavigationView = new int[] {
					2130772034,
					2130772295,
					2130772296,
					2130772297,
					2130772298};
			
			public static int[] BottomSheetBehavior_Layout = new int[] {
					2130772257,
					2130772258,
					2130772259};
			
			public static int[] ButtonBarLayout = new int[] {
					2130772175};
			
			public static int[] CirclePageIndicator = new int[] {
					2130772354,
					2130772355,
					2130772356,
					2130772357,
					2130772358,
					2130772359,
					2130772360,
					2130772361};
			
			public static int[] ClickableRowControl = new int[] {
					2130772349};
			
			public static int[] CollapsingToolbarLayout = new int[] {
					2130772009,
					2130772260,
					2130772261,
					2130772262,
					2130772263,
					2130772264,
					2130772265,
					2130772266,
					2130772267,
					2130772268,
					2130772269,
					2130772270,
					2130772271,
					2130772272,
					2130772273,
					2130772274};
			
			public static int[] CollapsingToolbarLayout_Layout = new int[] {
					2130772275,
					2130772276};
			
			public static int[] ColorStateListItem = new int[] {
					16843173,
					16843551,
					2130772176};
			
			public static int[] CompoundButton = new int[] {
					16843015,
					2130772177,
					2130772178};
			
			public static int[] CoordinatorLayout = new int[] {
					2130772277,
					2130772278};
			
			public static int[] CoordinatorLayout_Layout = new int[] {
					16842931,
					2130772279,
					2130772280,
					2130772281,
					2130772282,
					2130772283,
					2130772284};
			
			public static int[] DesignTheme = new int[] {
					2130772285,
					2130772286,
					2130772287};
			
			public static int[] DrawerArrowToggle = new int[] {
					2130772179,
					2130772180,
					2130772181,
					2130772182,
					2130772183,
					2130772184,
					2130772185,
					2130772186};
			
			public static int[] FloatingActionButton = new int[] {
					2130772034,
					2130772250,
					2130772251,
					2130772288,
					2130772289,
					2130772290,
					2130772291,
					2130772292};
			
			public static int[] FloatingActionButton_Behavior_Layout = new int[] {
					2130772293};
			
			public static int[] FontFamily = new int[] {
					2130772334,
					2130772335,
					2130772336,
					2130772337,
					2130772338,
					2130772339};
			
			public static int[] FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					2130772340,
					2130772341,
					2130772342};
			
			public static int[] ForegroundLinearLayout = new int[] {
					16843017,
					16843264,
					2130772294};
			
			public static int[] LinearLayoutCompat = new int[] {
					16842927,
					16842948,
					16843046,
					16843047,
					16843048,
					2130772017,
					2130772187,
					2130772188,
					2130772189};
			
			public static int[] LinearLayoutCompat_Layout = new int[] {
					16842931,
					16842996,
					16842997,
					16843137};
			
			public static int[] ListPopupWindow = new int[] {
					16843436,
					16843437};
			
			public static int[] LoadingImageView = new int[] {
					2130771991,
					2130771992,
					2130771993};
			
			public static int[] MapAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990};
			
			public static int[] MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};
			
			public static int[] MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130772190,
					2130772191,
					2130772192,
					2130772193,
					2130772194,
					2130772195,
					2130772196,
					2130772197,
					2130772198,
					2130772199};
			
			public static int[] MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					2130772200,
					2130772201};
			
			public static int[] MvxBinding = new int[] {
					2130772343,
					2130772344};
			
			public static int[] MvxControl = new int[] {
					2130772345};
			
			public static int[] MvxExpandableListView = new int[] {
					2130772348};
			
			public static int[] MvxListView = new int[] {
					2130772346,
					2130772347};
			
			public static int[] NavigationView = new int[] {
					16842964,
					16842973,
					16843039,
					2130772034,
					2130772295,
					2130772296,
					2130772297,
					2130772298,
					2130772299,
					2130772300};
			
			public static int[] PopupWindow = new int[] {
					16843126,
					16843465,
					2130772202};
			
			public static int[] PopupWindowBackgroundState = new int[] {
					2130772203};
			
			public static int[] RecycleListView = new int[] {
					2130772204,
					2130772205};
			
			public static int[] RecyclerView = new int[] {
					16842948,
					16842993,
					2130771997,
					2130771998,
					2130771999,
					2130772000,
					2130772001,
					2130772002,
					2130772003,
					2130772004,
					2130772005};
			
			public static int[] ScrimInsetsFrameLayout = new int[] {
					2130772301};
			
			public static int[] ScrollingViewBehavior_Layout = new int[] {
					2130772302};
			
			public static int[] SearchView = new int[] {
					16842970,
					16843039,
					16843296,
					16843364,
					2130772206,
					2130772207,
					2130772208,
					2130772209,
					2130772210,
					2130772211,
					2130772212,
					2130772213,
					2130772214,
					2130772215,
					2130772216,
					2130772217,
					2130772218};
			
			public static int[] SignInButton = new int[] {
					2130771994,
					2130771995,
					2130771996};
			
			public static int[] SnackbarLayout = new int[] {
					16843039,
					2130772034,
					2130772303};
			
			public static int[] Spinner = new int[] {
					16842930,
					16843126,
					16843131,
					16843362,
					2130772035};
			
			public static int[] SwitchCompat = new int[] {
					16843044,
					16843045,
					16843074,
					2130772219,
					2130772220,
					2130772221,
					2130772222,
					2130772223,
					2130772224,
					2130772225,
					2130772226,
					2130772227,
					2130772228,
					2130772229};
			
			public static int[] TabItem = new int[] {
					16842754,
					16842994,
					16843087};
			
			public static int[] TabLayout = new int[] {
					2130772304,
					2130772305,
					2130772306,
					2130772307,
					2130772308,
					2130772309,
					2130772310,
					2130772311,
					2130772312,
					2130772313,
					2130772314,
					2130772315,
					2130772316,
					2130772317,
					2130772318,
					2130772319};
			
			public static int[] TextAppearance = new int[] {
					16842901,
					16842902,
					16842903,
					16842904,
					16842906,
					16842907,
					16843105,
					16843106,
					16843107,
					16843108,
					16843692,
					2130772051,
					2130772057};
			
			public static int[] TextInputLayout = new int[] {
					16842906,
					16843088,
					2130772320,
					2130772321,
					2130772322,
					2130772323,
					2130772324,
					2130772325,
					2130772326,
					2130772327,
					2130772328,
					2130772329,
					2130772330,
					2130772331,
					2130772332,
					2130772333};
			
			public static int[] TitlePageIndicator = new int[] {
					2130772362,
					2130772363,
					2130772364,
					2130772365,
					2130772366,
					2130772367,
					2130772368,
					2130772369,
					2130772370,
					2130772371,
					2130772372,
					2130772373,
					2130772374};
			
			public static int[] Toolbar = new int[] {
					16842927,
					16843072,
					2130772009,
					2130772012,
					2130772016,
					2130772028,
					2130772029,
					2130772030,
					2130772031,
					2130772032,
					2130772033,
					2130772035,
					2130772230,
					2130772231,
					2130772232,
					2130772233,
					2130772234,
					2130772235,
					2130772236,
					2130772237,
					2130772238,
					2130772239,
					2130772240,
					2130772241,
					2130772242,
					2130772243,
					2130772244,
					2130772245,
					2130772246};
			
			public static int[] View = new int[] {
					16842752,
					16842970,
					2130772247,
					2130772248,
					2130772249};
			
			public static int[] ViewBackgroundHelper = new int[] {
					16842964,
					2130772250,
					2130772251};
			
			public static int[] ViewPagerIndicator = new int[] {
					2130772350,
					2130772351,
					2130772352,
					2130772353};
			
			public static int[] ViewStubCompat = new int[] {
					16842960,
					16842994,
					16842995};
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f060000
			public const int Empty = 2131099648;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
	}
}
#pragma warning restore 1591
