#pragma warning disable 1591

namespace Oblalin.SmartApp.View.Droid {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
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
	}
}
#pragma warning restore 1591
