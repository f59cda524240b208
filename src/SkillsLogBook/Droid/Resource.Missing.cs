#pragma warning disable 1591

// Resource entries the screens use that the generated Resource files lack; their XML is under
// Resources/ (layout, values, drawable, mipmap). Numbers follow the aapt scheme 0x7fTTNNNN and
// are unique across the whole Resource class.
namespace SkillsLogBook.Droid {
    public partial class Resource {
        public partial class Drawable {
            public const int btn_inactive = 2130837504;
            public const int btn_inactive_icon_shade_red = 2130837505;
            public const int btn_selector = 2130837506;
            public const int btn_start_selector = 2130837507;
            public const int btn_stop_selector = 2130837508;
            public const int dot_orange = 2130837509;
            public const int dot_red = 2130837510;
            public const int eraser_icon = 2130837511;
            public const int ic_chevron_right = 2130837512;
            public const int ic_correct = 2130837513;
            public const int ic_expand = 2130837514;
            public const int icon_info = 2130837515;
            public const int period_icon_red = 2130837516;
            public const int period_icon_shade_green = 2130837517;
            public const int period_icon_shade_red = 2130837518;
            public const int period_icon_shade_yellow = 2130837519;
            public const int readnotes_btn_selector = 2130837520;
            public const int unreadnote_btn_selector = 2130837521;
            public const int worksheet_measurement = 2130837522;
            public const int worksheet_probe = 2130837523;
            public const int worksheet_summary = 2130837524;
            public const int worksheet_teaching = 2130837525;
        }
        public partial class Layout {
            public const int apnt_safetynote_item = 2130903040;
            public const int child_popover_highprioritysd = 2130903041;
            public const int choose_dtt_activity = 2130903042;
            public const int DatasheetPopupAdapter = 2130903043;
            public const int Frag_NetActWorksheet = 2130903044;
            public const int Frag_NetExemplerWorksheet = 2130903045;
            public const int include_tab_host = 2130903046;
            public const int listitems_lessonnotes = 2130903047;
            public const int lst_text_row = 2130903048;
            public const int Net_ActivityHistory = 2130903049;
            public const int NoteRowLayout = 2130903050;
            public const int popover_genaralization_types_info = 2130903051;
            public const int popover_help = 2130903052;
            public const int popover_trial_history = 2130903053;
            public const int popover_trial_ins_response = 2130903054;
            public const int popup_normal_layout = 2130903055;
            public const int ProgramCheckListLayout = 2130903056;
            public const int row_generalization_category = 2130903057;
            public const int row_program_check_list_2 = 2130903058;
            public const int row_program_check_list_sub = 2130903059;
            public const int row_program_check_list_sub_header = 2130903060;
            public const int row_sync_history = 2130903061;
            public const int sessiondialog = 2130903062;
            public const int sessionsignaturedialog = 2130903063;
            public const int tool_bar = 2130903064;
            public const int trial_worksheet_list_row = 2130903065;
            public const int login = 2130903066;
            public const int home = 2130903067;
        }
        public partial class Mipmap {
            public const int ic_check = 2130968576;
            public const int scroll_right = 2130968577;
            public const int scroll_right_enable = 2130968578;
        }
        public partial class Color {
            public const int light_gray = 2131034112;
            public const int RecyclerItemOne = 2131034113;
            public const int RecyclerItemThree = 2131034114;
        }
        public partial class Integer {
            public const int Popup_high_priority_height = 2131165184;
            public const int Popup_high_priority_width = 2131165185;
            public const int popup_lesson_generalization_height = 2131165186;
            public const int popup_lesson_generalization_width = 2131165187;
            public const int popup_plan_generalization_help_height = 2131165188;
            public const int popup_plan_generalization_help_width = 2131165189;
            public const int popup_plan_generalization_initems_height = 2131165190;
            public const int popup_plan_generalization_initems_width = 2131165191;
            public const int popup_plan_generalization_types_list_height = 2131165192;
            public const int popup_plan_generalization_types_list_width = 2131165193;
            public const int popuppointelargeheight = 2131165194;
            public const int popuppointelargewidth = 2131165195;
        }
        public partial class Id {
            public const int backimg = 2131231771;
            public const int baseActivityContainerFrag = 2131231772;
            public const int blockOpportumity = 2131231773;
            public const int bt_add = 2131231774;
            public const int btnCorrects = 2131231775;
            public const int btnDowns = 2131231776;
            public const int btnIncorrects = 2131231777;
            public const int btnNoResponses = 2131231778;
            public const int btnOpportumity = 2131231779;
            public const int btnpopups = 2131231780;
            public const int btnseemore = 2131231781;
            public const int btn_startstop = 2131231782;
            public const int btnStudentPopup = 2131231783;
            public const int btn_timer = 2131231784;
            public const int btn_undo = 2131231785;
            public const int btnUps = 2131231786;
            public const int correctcount = 2131231787;
            public const int custombarreplybtn = 2131231788;
            public const int datasheetName = 2131231789;
            public const int emailidcancel = 2131231790;
            public const int exemplardefn = 2131231791;
            public const int exemplardel = 2131231792;
            public const int exemplardown = 2131231793;
            public const int exemplargeneral = 2131231794;
            public const int exemplarhead = 2131231795;
            public const int exemplarup = 2131231796;
            public const int genspe_add_txt_text = 2131231797;
            public const int genspe_lststyle = 2131231798;
            public const int gentype_lststyle = 2131231799;
            public const int img_lessonnotespinned = 2131231800;
            public const int imgoption = 2131231801;
            public const int imgStatus = 2131231802;
            public const int imgTabIcon = 2131231803;
            public const int incorrectcount = 2131231804;
            public const int instr_responses_txt_response = 2131231805;
            public const int iv_pc_tick1 = 2131231806;
            public const int iv_pc_tick2 = 2131231807;
            public const int iv_pc_tick3 = 2131231808;
            public const int iv_pc_tick4 = 2131231809;
            public const int iv_pc_tick5 = 2131231810;
            public const int lblTrialNumber = 2131231811;
            public const int llayout_measure = 2131231812;
            public const int llayout_measure_interval = 2131231813;
            public const int lstActivity = 2131231814;
            public const int lstLessons = 2131231815;
            public const int lstWorksheet = 2131231816;
            public const int lvNotes = 2131231817;
            public const int mainpan = 2131231818;
            public const int messageId = 2131231819;
            public const int noresponsecount = 2131231820;
            public const int panelIndependentPrpmt = 2131231821;
            public const int popup_genaralization_btn_cancel = 2131231822;
            public const int popup_genaralization_btn_save = 2131231823;
            public const int popup_layout_2 = 2131231824;
            public const int popup_layout_3 = 2131231825;
            public const int popup_layout_4 = 2131231826;
            public const int popup_layout_6 = 2131231827;
            public const int popup_spinner_layout = 2131231828;
            public const int popup_trialdial_txt_notes = 2131231829;
            public const int popup_trial_instructions = 2131231830;
            public const int popup_trial_lesson_notes = 2131231831;
            public const int popup_trial_sessionnote_head = 2131231832;
            public const int recycler_prompts = 2131231833;
            public const int RelChangeActivity = 2131231834;
            public const int rv_program_check_list_inside = 2131231835;
            public const int sdheads = 2131231836;
            public const int signaturePadView = 2131231837;
            public const int svMainLayout = 2131231838;
            public const int swipeContainer = 2131231839;
            public const int switchvalueeditll = 2131231840;
            public const int Tag_ID = 2131231841;
            public const int teachCorrect = 2131231842;
            public const int teachIncorrect = 2131231843;
            public const int textitem = 2131231844;
            public const int tv_lessionDescription_checklist = 2131231845;
            public const int tv_lessionTitle_checklist = 2131231846;
            public const int tv_see_more_checklist = 2131231847;
            public const int txtActCounts = 2131231848;
            public const int txtalert = 2131231849;
            public const int txt_cancel = 2131231850;
            public const int txtcorrect = 2131231851;
            public const int txtCorrects = 2131231852;
            public const int txtDatefrmto = 2131231853;
            public const int txtexemplargen = 2131231854;
            public const int txtexemplarheading = 2131231855;
            public const int txtExemplarID = 2131231856;
            public const int txtIncorrects = 2131231857;
            public const int txtinstuction = 2131231858;
            public const int txtLessonNote = 2131231859;
            public const int txtlesson_title = 2131231860;
            public const int txtletternote = 2131231861;
            public const int txtMeasure = 2131231862;
            public const int txtMeasureInterval = 2131231863;
            public const int txtName = 2131231864;
            public const int txtnew = 2131231865;
            public const int txtNoResponses = 2131231866;
            public const int txtOpportumity = 2131231867;
            public const int txtPreviousSession = 2131231868;
            public const int txtresponse = 2131231869;
            public const int txtResponses = 2131231870;
            public const int txt_Save = 2131231871;
            public const int txtSDs = 2131231872;
            public const int txtTabHeading = 2131231873;
            public const int txttempnotes = 2131231874;
            public const int txtTimer = 2131231875;
            public const int txt_Title = 2131231876;
            public const int webviewforlogsheetnetactivity = 2131231877;
            public const int btnSignIn = 2131231878;
        }
        public partial class String {
            public const int ActivityStack = 2131493402;
            public const int AuthorizedCaregiverId = 2131493403;
            public const int card_red_textcolour = 2131493404;
            public const int CreateAppointment = 2131493405;
            public const int Definitions = 2131493406;
            public const int dialog_msg_regency_of_apply_all = 2131493407;
            public const int dialog_title_regency_of_apply_all = 2131493408;
            public const int dtselectedsessions = 2131493409;
            public const int EXEMPLAR = 2131493410;
            public const int high_priority = 2131493411;
            public const int info_worksheet_not_started_msg = 2131493412;
            public const int info_worksheet_not_started_title = 2131493413;
            public const int instructions = 2131493414;
            public const int IsAppointmentDone = 2131493415;
            public const int IsFirstDocument = 2131493416;
            public const int IsFrag_ExemplarDetailsTrial = 2131493417;
            public const int IsFrag_isExemplarTemplateTrialSetEnd = 2131493418;
            public const int IsFrag_NetChangeActivity = 2131493419;
            public const int isnewDTTcreated = 2131493420;
            public const int itemPosition = 2131493421;
            public const int lblgreen = 2131493422;
            public const int LESSON = 2131493423;
            public const int lstselectedposition = 2131493424;
            public const int NET_EXEMPLAR_VIEW_TAG = 2131493425;
            public const int new_type = 2131493426;
            public const int no_data_available = 2131493427;
            public const int ovalstepinprogress = 2131493428;
            public const int PatientID = 2131493429;
            public const int PatientName = 2131493430;
            public const int POS = 2131493431;
            public const int red = 2131493432;
            public const int TherapistId = 2131493433;
            public const int TrackOutcomeId = 2131493434;
            public const int TrafficRules = 2131493435;
            public const int trials = 2131493436;
            public const int trial_summary = 2131493437;
            public const int Worksheet_btntag = 2131493438;
            public const int Worksheet_btntag_col = 2131493439;
            public const int worksheetId = 2131493440;
            public const int worksheet_trail_history_popup_notes = 2131493441;
            public const int WORKSHEETTYPE = 2131493442;
        }
    }
}
#pragma warning restore 1591
