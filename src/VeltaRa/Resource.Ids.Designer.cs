#pragma warning disable 1591

namespace VeltaRa {
	
	
    public partial class Resource {

        public class Id {
            public const int actions = 2131230743;
            public const int action_bar = 2131230726;
            public const int action_bar_activity_content = 2131230727;
            public const int action_bar_container = 2131230728;
            public const int action_bar_root = 2131230729;
            public const int action_bar_spinner = 2131230730;
            public const int action_bar_subtitle = 2131230731;
            public const int action_bar_title = 2131230732;
            public const int action_container = 2131230733;
            public const int action_context_bar = 2131230734;
            public const int action_divider = 2131230735;
            public const int action_image = 2131230736;
            public const int action_menu_divider = 2131230737;
            public const int action_menu_presenter = 2131230738;
            public const int action_mode_bar = 2131230739;
            public const int action_mode_bar_stub = 2131230740;
            public const int action_mode_close_button = 2131230741;
            public const int action_text = 2131230742;
            public const int activity_chooser_view_content = 2131230744;
            public const int add = 2131230745;
            public const int alertTitle = 2131230746;
            public const int all = 2131230747;
            public const int ALT = 2131230720;
            public const int always = 2131230748;
            public const int async = 2131230749;
            public const int auto = 2131230750;
            public const int beginning = 2131230751;
            public const int blocking = 2131230752;
            public const int bottom = 2131230753;
            public const int bounce = 2131230754;
            public const int browser_actions_header_text = 2131230755;
            public const int browser_actions_menu_items = 2131230758;
            public const int browser_actions_menu_item_icon = 2131230756;
            public const int browser_actions_menu_item_text = 2131230757;
            public const int browser_actions_menu_view = 2131230759;
            public const int buttonNewReading = 2131230760;
            public const int buttonNewSession = 2131230761;
            public const int buttonPanel = 2131230762;
            public const int buttonSessions = 2131230763;
            public const int button_Save = 2131230764;
            public const int center = 2131230765;
            public const int center_horizontal = 2131230766;
            public const int center_vertical = 2131230767;
            public const int checkbox = 2131230768;
            public const int chronometer = 2131230769;
            public const int clip_horizontal = 2131230770;
            public const int clip_vertical = 2131230771;
            public const int collapseActionView = 2131230772;
            public const int compute = 2131230773;
            public const int container = 2131230774;
            public const int content = 2131230775;
            public const int contentPanel = 2131230776;
            public const int coordinator = 2131230777;
            public const int CTRL = 2131230721;
            public const int custom = 2131230778;
            public const int customPanel = 2131230779;
            public const int decimalMode = 2131230780;
            public const int decor_content_parent = 2131230781;
            public const int default_activity_button = 2131230782;
            public const int design_bottom_sheet = 2131230783;
            public const int design_menu_item_action_area = 2131230784;
            public const int design_menu_item_action_area_stub = 2131230785;
            public const int design_menu_item_text = 2131230786;
            public const int design_navigation_view = 2131230787;
            public const int disableHome = 2131230788;
            public const int doubleMode = 2131230789;
            public const int doubleTap = 2131230790;
            public const int editText_ClientName = 2131230791;
            public const int editText_DepthToWater = 2131230792;
            public const int editText_DrainNumber = 2131230793;
            public const int editText_DurationM = 2131230794;
            public const int editText_DurationS = 2131230795;
            public const int editText_ElevationBasin = 2131230796;
            public const int editText_ElevationDaywall = 2131230797;
            public const int editText_ElevationPenstock = 2131230798;
            public const int editText_FreeboardNumber = 2131230799;
            public const int editText_HeightAboveSlime = 2131230800;
            public const int editText_PiezoNumber = 2131230801;
            public const int editText_Remarks = 2131230802;
            public const int editText_SiteName = 2131230803;
            public const int editText_TotalLength = 2131230804;
            public const int edit_query = 2131230805;
            public const int end = 2131230806;
            public const int enterAlways = 2131230807;
            public const int enterAlwaysCollapsed = 2131230808;
            public const int exitUntilCollapsed = 2131230809;
            public const int expanded_menu = 2131230811;
            public const int expand_activities_button = 2131230810;
            public const int fill = 2131230812;
            public const int filled = 2131230815;
            public const int fill_horizontal = 2131230813;
            public const int fill_vertical = 2131230814;
            public const int @fixed = 2131230816;
            public const int forever = 2131230817;
            public const int FUNCTION = 2131230722;
            public const int ghost_view = 2131230818;
            public const int group_divider = 2131230819;
            public const int home = 2131230820;
            public const int homeAsUp = 2131230821;
            public const int horizontal = 2131230822;
            public const int icon = 2131230823;
            public const int icon_group = 2131230824;
            public const int ifRoom = 2131230825;
            public const int image = 2131230826;
            public const int info = 2131230827;
            public const int italic = 2131230828;
            public const int item_touch_helper_previous_elevation = 2131230829;
            public const int labeled = 2131230830;
            public const int largeLabel = 2131230831;
            public const int lastCoulmnFill = 2131230832;
            public const int left = 2131230833;
            public const int line = 2131230834;
            public const int line1 = 2131230835;
            public const int line3 = 2131230836;
            public const int linearLayout_Body = 2131230837;
            public const int linearLayout_Main = 2131230838;
            public const int linearLayout_Readings = 2131230839;
            public const int linearLayout_Sessions = 2131230840;
            public const int linearLayout_Uploading = 2131230841;
            public const int linearLayoutListItemBackground = 2131230979;
            public const int listMode = 2131230842;
            public const int list_item = 2131230843;
            public const int masked = 2131230844;
            public const int menu_delete = 2131230845;
            public const int menu_edit = 2131230846;
            public const int menu_upload = 2131230847;
            public const int message = 2131230848;
            public const int META = 2131230723;
            public const int middle = 2131230849;
            public const int mini = 2131230850;
            public const int moveLast = 2131230851;
            public const int mtrl_child_content_container = 2131230852;
            public const int mtrl_internal_children_alpha_tag = 2131230853;
            public const int multiple = 2131230854;
            public const int multiply = 2131230855;
            public const int navigation_header_container = 2131230856;
            public const int never = 2131230857;
            public const int none = 2131230858;
            public const int normal = 2131230859;
            public const int notification_background = 2131230860;
            public const int notification_main_column = 2131230861;
            public const int notification_main_column_container = 2131230862;
            public const int onKeyFocus = 2131230863;
            public const int onLostFocus = 2131230864;
            public const int onMoved = 2131230865;
            public const int onTap = 2131230866;
            public const int onTouchUp = 2131230867;
            public const int outline = 2131230868;
            public const int parallax = 2131230869;
            public const int parentPanel = 2131230870;
            public const int parent_matrix = 2131230871;
            public const int pin = 2131230872;
            public const int pixel = 2131230873;
            public const int pixelLine = 2131230874;
            public const int progress_circular = 2131230875;
            public const int progress_horizontal = 2131230876;
            public const int radio = 2131230877;
            public const int radioButton_Drain = 2131230878;
            public const int radioButton_Freeboard = 2131230879;
            public const int radioButton_Piezometer = 2131230880;
            public const int radioGroup_SessionType = 2131230881;
            public const int right = 2131230882;
            public const int right_icon = 2131230883;
            public const int right_side = 2131230884;
            public const int save_image_matrix = 2131230885;
            public const int save_non_transition_alpha = 2131230886;
            public const int save_scale_type = 2131230887;
            public const int screen = 2131230888;
            public const int scroll = 2131230889;
            public const int scrollable = 2131230893;
            public const int scrollIndicatorDown = 2131230890;
            public const int scrollIndicatorUp = 2131230891;
            public const int scrollView = 2131230892;
            public const int search_badge = 2131230894;
            public const int search_bar = 2131230895;
            public const int search_button = 2131230896;
            public const int search_close_btn = 2131230897;
            public const int search_edit_frame = 2131230898;
            public const int search_go_btn = 2131230899;
            public const int search_mag_icon = 2131230900;
            public const int search_plate = 2131230901;
            public const int search_src_text = 2131230902;
            public const int search_voice_btn = 2131230903;
            public const int selectAll = 2131230904;
            public const int selected = 2131230906;
            public const int select_dialog_listview = 2131230905;
            public const int SHIFT = 2131230724;
            public const int shortcut = 2131230907;
            public const int showCustom = 2131230908;
            public const int showHome = 2131230909;
            public const int showTitle = 2131230910;
            public const int single = 2131230911;
            public const int singleDeSelect = 2131230912;
            public const int singleTap = 2131230913;
            public const int smallLabel = 2131230914;
            public const int snackbar_action = 2131230915;
            public const int snackbar_text = 2131230916;
            public const int snap = 2131230917;
            public const int snapMargins = 2131230918;
            public const int spacer = 2131230919;
            public const int split_action_bar = 2131230920;
            public const int src_atop = 2131230921;
            public const int src_in = 2131230922;
            public const int src_over = 2131230923;
            public const int star = 2131230924;
            public const int start = 2131230925;
            public const int stretch = 2131230926;
            public const int submenuarrow = 2131230927;
            public const int submit_area = 2131230928;
            public const int SYM = 2131230725;
            public const int tabMode = 2131230929;
            public const int tag_transition_group = 2131230930;
            public const int tag_unhandled_key_event_manager = 2131230931;
            public const int tag_unhandled_key_listeners = 2131230932;
            public const int text = 2131230933;
            public const int text2 = 2131230934;
            public const int textinput_counter = 2131230953;
            public const int textinput_error = 2131230954;
            public const int textinput_helper_text = 2131230955;
            public const int textSpacerNoButtons = 2131230935;
            public const int textSpacerNoTitle = 2131230936;
            public const int textStart = 2131230937;
            public const int textView_ClientName = 2131230938;
            public const int textView_DepthToWater = 2131230939;
            public const int textView_DrainNumber = 2131230940;
            public const int textView_Duration = 2131230941;
            public const int textView_Elevations = 2131230942;
            public const int textView_FreeboardNumber = 2131230943;
            public const int textView_HeightAboveSlime = 2131230944;
            public const int textView_Location = 2131230945;
            public const int textView_PiezoNumber = 2131230946;
            public const int textView_SessionDate = 2131230947;
            public const int textView_SessionType = 2131230948;
            public const int textView_SiteName = 2131230949;
            public const int textView_TotalLength = 2131230950;
            public const int textView_Type = 2131230951;
            public const int text_input_password_toggle = 2131230952;
            public const int time = 2131230956;
            public const int title = 2131230957;
            public const int titleDividerNoCustom = 2131230958;
            public const int title_template = 2131230959;
            public const int toolbar = 2131230960;
            public const int top = 2131230961;
            public const int topPanel = 2131230962;
            public const int touch_outside = 2131230963;
            public const int transition_current_scene = 2131230964;
            public const int transition_layout_save = 2131230965;
            public const int transition_position = 2131230966;
            public const int transition_scene_layoutid_cache = 2131230967;
            public const int transition_transform = 2131230968;
            public const int uniform = 2131230969;
            public const int unlabeled = 2131230970;
            public const int up = 2131230971;
            public const int useLogo = 2131230972;
            public const int value = 2131230973;
            public const int vertical = 2131230974;
            public const int view_offset_helper = 2131230975;
            public const int visible = 2131230976;
            public const int withText = 2131230977;
            public const int wrap_content = 2131230978;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public class Integer {
            public const int abc_config_activityDefaultDur = 2131296256;
            public const int abc_config_activityShortDur = 2131296257;
            public const int app_bar_elevation_anim_duration = 2131296258;
            public const int bottom_sheet_slide_duration = 2131296259;
            public const int cancel_button_image_alpha = 2131296260;
            public const int config_tooltipAnimTime = 2131296261;
            public const int design_snackbar_text_max_lines = 2131296262;
            public const int design_tab_indicator_anim_duration_ms = 2131296263;
            public const int hide_password_duration = 2131296264;
            public const int mtrl_btn_anim_delay_ms = 2131296265;
            public const int mtrl_btn_anim_duration_ms = 2131296266;
            public const int mtrl_chip_anim_duration = 2131296267;
            public const int mtrl_tab_indicator_anim_duration_ms = 2131296268;
            public const int show_password_duration = 2131296269;
            public const int status_bar_notification_info_maxnum = 2131296270;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public class Interpolator {
            public const int mtrl_fast_out_linear_in = 2131361792;
            public const int mtrl_fast_out_slow_in = 2131361793;
            public const int mtrl_linear = 2131361794;
            public const int mtrl_linear_out_slow_in = 2131361795;
            
            static Interpolator() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Interpolator() {
            }
        }
        
        public class Layout {
            public const int abc_action_bar_title_item = 2131427328;
            public const int abc_action_bar_up_container = 2131427329;
            public const int abc_action_menu_item_layout = 2131427330;
            public const int abc_action_menu_layout = 2131427331;
            public const int abc_action_mode_bar = 2131427332;
            public const int abc_action_mode_close_item_material = 2131427333;
            public const int abc_activity_chooser_view = 2131427334;
            public const int abc_activity_chooser_view_list_item = 2131427335;
            public const int abc_alert_dialog_button_bar_material = 2131427336;
            public const int abc_alert_dialog_material = 2131427337;
            public const int abc_alert_dialog_title_material = 2131427338;
            public const int abc_cascading_menu_item_layout = 2131427339;
            public const int abc_dialog_title_material = 2131427340;
            public const int abc_expanded_menu_layout = 2131427341;
            public const int abc_list_menu_item_checkbox = 2131427342;
            public const int abc_list_menu_item_icon = 2131427343;
            public const int abc_list_menu_item_layout = 2131427344;
            public const int abc_list_menu_item_radio = 2131427345;
            public const int abc_popup_menu_header_item_layout = 2131427346;
            public const int abc_popup_menu_item_layout = 2131427347;
            public const int abc_screen_content_include = 2131427348;
            public const int abc_screen_simple = 2131427349;
            public const int abc_screen_simple_overlay_action_mode = 2131427350;
            public const int abc_screen_toolbar = 2131427351;
            public const int abc_search_dropdown_item_icons_2line = 2131427352;
            public const int abc_search_view = 2131427353;
            public const int abc_select_dialog_material = 2131427354;
            public const int abc_tooltip = 2131427355;
            public const int activity_editreadingdrain = 2131427356;
            public const int activity_editreadingfreeboard = 2131427357;
            public const int activity_editreadingpiezo = 2131427358;
            public const int activity_editsession = 2131427359;
            public const int activity_main = 2131427360;
            public const int activity_newreadingdrain = 2131427361;
            public const int activity_newreadingfreeboard = 2131427362;
            public const int activity_newreadingpiezo = 2131427363;
            public const int activity_newsession = 2131427364;
            public const int activity_readings = 2131427365;
            public const int activity_sessions = 2131427366;
            public const int browser_actions_context_menu_page = 2131427367;
            public const int browser_actions_context_menu_row = 2131427368;
            public const int design_bottom_navigation_item = 2131427369;
            public const int design_bottom_sheet_dialog = 2131427370;
            public const int design_layout_snackbar = 2131427371;
            public const int design_layout_snackbar_include = 2131427372;
            public const int design_layout_tab_icon = 2131427373;
            public const int design_layout_tab_text = 2131427374;
            public const int design_menu_item_action_area = 2131427375;
            public const int design_navigation_item = 2131427376;
            public const int design_navigation_item_header = 2131427377;
            public const int design_navigation_item_separator = 2131427378;
            public const int design_navigation_item_subheader = 2131427379;
            public const int design_navigation_menu = 2131427380;
            public const int design_navigation_menu_item = 2131427381;
            public const int design_text_input_password_icon = 2131427382;
            public const int listitem_readingdrain = 2131427383;
            public const int listitem_readingfreeboard = 2131427384;
            public const int listitem_readingpiezo = 2131427385;
            public const int listitem_session = 2131427386;
            public const int mtrl_layout_snackbar = 2131427387;
            public const int mtrl_layout_snackbar_include = 2131427388;
            public const int notification_action = 2131427389;
            public const int notification_action_tombstone = 2131427390;
            public const int notification_template_custom_big = 2131427391;
            public const int notification_template_icon_group = 2131427392;
            public const int notification_template_part_chronometer = 2131427393;
            public const int notification_template_part_time = 2131427394;
            public const int ScrollViewer = 2131427395;
            public const int select_dialog_item_material = 2131427396;
            public const int select_dialog_multichoice_material = 2131427397;
            public const int select_dialog_singlechoice_material = 2131427398;
            public const int support_simple_spinner_dropdown_item = 2131427399;
            public const int toolbar = 2131427400;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public class Menu {
            public const int menu_reading = 2131492864;
            public const int menu_session = 2131492865;
            public const int no_menu = 2131492866;
            
            static Menu() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu() {
            }
        }
        
        public class Mipmap {
            public const int ic_launcher = 2131558400;
            public const int ic_launcher_foreground = 2131558401;
            public const int ic_launcher_round = 2131558402;
            
            static Mipmap() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Mipmap() {
            }
        }
        
        public class String {
            public const int abc_action_bar_home_description = 2131623936;
            public const int abc_action_bar_up_description = 2131623937;
            public const int abc_action_menu_overflow_description = 2131623938;
            public const int abc_action_mode_done = 2131623939;
            public const int abc_activitychooserview_choose_application = 2131623941;
            public const int abc_activity_chooser_view_see_all = 2131623940;
            public const int abc_capital_off = 2131623942;
            public const int abc_capital_on = 2131623943;
            public const int abc_font_family_body_1_material = 2131623944;
            public const int abc_font_family_body_2_material = 2131623945;
            public const int abc_font_family_button_material = 2131623946;
            public const int abc_font_family_caption_material = 2131623947;
            public const int abc_font_family_display_1_material = 2131623948;
            public const int abc_font_family_display_2_material = 2131623949;
            public const int abc_font_family_display_3_material = 2131623950;
            public const int abc_font_family_display_4_material = 2131623951;
            public const int abc_font_family_headline_material = 2131623952;
            public const int abc_font_family_menu_material = 2131623953;
            public const int abc_font_family_subhead_material = 2131623954;
            public const int abc_font_family_title_material = 2131623955;
            public const int abc_menu_alt_shortcut_label = 2131623956;
            public const int abc_menu_ctrl_shortcut_label = 2131623957;
            public const int abc_menu_delete_shortcut_label = 2131623958;
            public const int abc_menu_enter_shortcut_label = 2131623959;
            public const int abc_menu_function_shortcut_label = 2131623960;
            public const int abc_menu_meta_shortcut_label = 2131623961;
            public const int abc_menu_shift_shortcut_label = 2131623962;
            public const int abc_menu_space_shortcut_label = 2131623963;
            public const int abc_menu_sym_shortcut_label = 2131623964;
            public const int abc_prepend_shortcut_label = 2131623965;
            public const int abc_searchview_description_clear = 2131623967;
            public const int abc_searchview_description_query = 2131623968;
            public const int abc_searchview_description_search = 2131623969;
            public const int abc_searchview_description_submit = 2131623970;
            public const int abc_searchview_description_voice = 2131623971;
            public const int abc_search_hint = 2131623966;
            public const int abc_shareactionprovider_share_with = 2131623972;
            public const int abc_shareactionprovider_share_with_application = 2131623973;
            public const int abc_toolbar_collapse_description = 2131623974;
            public const int action_settings = 2131623975;
            public const int app_name = 2131623976;
            public const int appbar_scrolling_view_behavior = 2131623977;
            public const int bottom_sheet_behavior = 2131623978;
            public const int character_counter_content_description = 2131623979;
            public const int character_counter_pattern = 2131623980;
            public const int fab_transformation_scrim_behavior = 2131623981;
            public const int fab_transformation_sheet_behavior = 2131623982;
            public const int hide_bottom_view_on_scroll_behavior = 2131623983;
            public const int library_name = 2131623984;
            public const int mtrl_chip_close_icon_content_description = 2131623985;
            public const int password_toggle_content_description = 2131623986;
            public const int path_password_eye = 2131623987;
            public const int path_password_eye_mask_strike_through = 2131623988;
            public const int path_password_eye_mask_visible = 2131623989;
            public const int path_password_strike_through = 2131623990;
            public const int search_menu_title = 2131623991;
            public const int status_bar_notification_info_overflow = 2131623992;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
    }
}
#pragma warning restore 1591
