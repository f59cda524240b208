/*
 * Maps Android string resource names to the integer resource ids used to look those strings up at
 * run time, as public int constants in the String class nested inside the partial Resource class.
 * A caller passes one of these ids to an Android API that loads string resources, such as
 * GetString, and gets back the text for the current configuration; the id itself carries no text.
 * Because every member is const, its value is copied into calling code when that code compiles.
 * Warning 1591, raised for public members without XML documentation comments, is turned off here
 * and restored after the namespace.
 */
#pragma warning disable 1591

namespace SkillsLogBook.Droid {
    public partial class Resource {
        public partial class String {
            /// <summary>
            /// abc_action_bar_home_description is 2131492964, one more than _new at 2131492963 near
            /// the end of the class, so the numbering does not start at the top of the list. The
            /// values match an ordinal character order of the names, where uppercase letters sort
            /// before the underscore and the underscore before lowercase letters. The declarations
            /// instead follow a case-insensitive order that puts the underscore after letters.
            /// Reading down the file therefore does not give rising values everywhere, and a value
            /// should not be inferred from the lines around it.
            /// </summary>
            public const int abc_action_bar_home_description = 2131492964;
            public const int abc_action_bar_up_description = 2131492965;
            public const int abc_action_menu_overflow_description = 2131492966;
            public const int abc_action_mode_done = 2131492967;
            /// <summary>
            /// This entry is declared before abc_activity_chooser_view_see_all yet gets the larger
            /// value, 2131492969 against 2131492968. After the shared prefix abc_activity, this
            /// name has c where the other has an underscore, and by character code the underscore
            /// (0x5F) is smaller than c (0x63), so the other name is numbered first.
            /// </summary>
            public const int abc_activitychooserview_choose_application = 2131492969;
            public const int abc_activity_chooser_view_see_all = 2131492968;
            public const int abc_capital_off = 2131492970;
            public const int abc_capital_on = 2131492971;
            /// <summary>
            /// The abc_font_family_ entries run from 2131492972 to 2131492983 with no gaps, in the
            /// same order as declared. The names differ after the shared prefix only in lowercase
            /// letters and digits, so the two orderings agree here.
            /// </summary>
            public const int abc_font_family_body_1_material = 2131492972;
            public const int abc_font_family_body_2_material = 2131492973;
            public const int abc_font_family_button_material = 2131492974;
            public const int abc_font_family_caption_material = 2131492975;
            public const int abc_font_family_display_1_material = 2131492976;
            public const int abc_font_family_display_2_material = 2131492977;
            public const int abc_font_family_display_3_material = 2131492978;
            public const int abc_font_family_display_4_material = 2131492979;
            public const int abc_font_family_headline_material = 2131492980;
            public const int abc_font_family_menu_material = 2131492981;
            public const int abc_font_family_subhead_material = 2131492982;
            public const int abc_font_family_title_material = 2131492983;
            /// <summary>
            /// The abc_menu_..._shortcut_label entries take 2131492984 to 2131492992 in declaration
            /// order, and abc_prepend_shortcut_label follows at 2131492993. The search entries
            /// after them are where the orderings part again.
            /// </summary>
            public const int abc_menu_alt_shortcut_label = 2131492984;
            public const int abc_menu_ctrl_shortcut_label = 2131492985;
            public const int abc_menu_delete_shortcut_label = 2131492986;
            public const int abc_menu_enter_shortcut_label = 2131492987;
            public const int abc_menu_function_shortcut_label = 2131492988;
            public const int abc_menu_meta_shortcut_label = 2131492989;
            public const int abc_menu_shift_shortcut_label = 2131492990;
            public const int abc_menu_space_shortcut_label = 2131492991;
            public const int abc_menu_sym_shortcut_label = 2131492992;
            public const int abc_prepend_shortcut_label = 2131492993;
            /// <summary>
            /// The five abc_searchview_description_ entries hold 2131492995 to 2131492999.
            /// abc_search_hint, declared after them, is 2131492994, because abc_search_ has an
            /// underscore where abc_searchv has v, and the underscore sorts first by character
            /// code.
            /// </summary>
            public const int abc_searchview_description_clear = 2131492995;
            public const int abc_searchview_description_query = 2131492996;
            public const int abc_searchview_description_search = 2131492997;
            public const int abc_searchview_description_submit = 2131492998;
            public const int abc_searchview_description_voice = 2131492999;
            public const int abc_search_hint = 2131492994;
            public const int abc_shareactionprovider_share_with = 2131493000;
            public const int abc_shareactionprovider_share_with_application = 2131493001;
            public const int abc_toolbar_collapse_description = 2131493002;
            public const int activities = 2131493004;
            public const int activity = 2131493005;
            /// <summary>
            /// activity_1039 (2131493006) and activity (2131493005) are separate resources. Each
            /// name resolves to its own string, so passing one where the other is expected loads
            /// different text.
            /// </summary>
            public const int activity_1039 = 2131493006;
            public const int activity_summary = 2131493007;
            public const int actual = 2131493008;
            /// <summary>
            /// act_confused is 2131493003, lower than activities, activity, activity_1039,
            /// activity_summary and actual above it (2131493004 to 2131493008). At the fourth
            /// character, act_ has an underscore where activ has i, which puts it first by
            /// character code even though it is declared after them.
            /// </summary>
            public const int act_confused = 2131493003;
            public const int address = 2131493010;
            /// <summary>
            /// add_a_new_behavior (2131493009) comes before address (2131493010) in value but after
            /// it in the file. add_ and addr differ at an underscore against r, which sorts first
            /// by character code and last in the declaration order.
            /// </summary>
            public const int add_a_new_behavior = 2131493009;
            public const int adjust_times = 2131493011;
            public const int alert = 2131493012;
            public const int all_Items_have_been_posted_successfully = 2131493013;
            public const int antecedent = 2131493014;
            public const int any_relevant_notes = 2131493015;
            public const int appbar_scrolling_view_behavior = 2131493016;
            /// <summary>
            /// ApplicationName holds 2131492864, the lowest value in the class, and Hello follows
            /// at 2131492865. Both begin with an uppercase letter, so they are numbered ahead of
            /// every lowercase name even though the case-insensitive declaration order places them
            /// among the a and h names.
            /// </summary>
            public const int ApplicationName = 2131492864;
            public const int apply_to_all = 2131493017;
            public const int appointment = 2131493018;
            public const int appointment_ID = 2131493019;
            public const int appointment_location = 2131493020;
            public const int appointment_must_be_in_progress = 2131493021;
            public const int appointment_time = 2131493022;
            public const int are_you_sure_you_want_to_leave_the_net_trial_page = 2131493023;
            public const int are_you_sure_you_would_like_to_clear_the_cache_title = 2131493024;
            public const int are_you_sure_you_would_like_to_sign_out = 2131493025;
            public const int authorized_representative = 2131493026;
            public const int authorized_representative_signature = 2131493027;
            public const int auto_rotation = 2131493028;
            public const int auto_signing_in = 2131493029;
            public const int before_recording_trials_please_start_the_appointment = 2131493030;
            public const int behaviors = 2131493038;
            /// <summary>
            /// The behavior_ entries take 2131493031 to 2131493037, and behaviors, declared before
            /// them, is 2131493038. behavior_ and behaviors differ at an underscore against s, so
            /// the underscore names get the lower values.
            /// </summary>
            public const int behavior_data_has_been_collected_for_this_appointment_would_you_like_to_discard_it = 2131493031;
            public const int behavior_notes = 2131493034;
            public const int behavior_not_applicable = 2131493033;
            /// <summary>
            /// behavior_n_a (2131493032), behavior_not_applicable (2131493033) and n_a_behavior
            /// (2131493214) are three different resources. Within the first two, behavior_n_ and
            /// behavior_no differ at an underscore against o, which is why behavior_n_a is numbered
            /// first though declared last of the group.
            /// </summary>
            public const int behavior_n_a = 2131493032;
            public const int behavior_title = 2131493035;
            /// <summary>
            /// This entry and the one after it differ only in home and school and get consecutive
            /// values, 2131493036 and 2131493037. Each is its own resource, so one cannot be loaded
            /// through the other's id.
            /// </summary>
            public const int behavior_treatment_planning_notes_home_n_please_list_the_behaviors_that_were_reviewed_here_all_specific_notes_regarding_behavior_treatment_should_go_into_the_specified_behavior_notes_section = 2131493036;
            public const int behavior_treatment_planning_notes_school_n_please_list_the_behaviors_that_were_reviewed_here_all_specific_notes_regarding_behavior_treatment_should_go_into_the_specified_behavior_notes_section = 2131493037;
            public const int bip = 2131493039;
            public const int body = 2131493040;
            public const int bottom_sheet_behavior = 2131493041;
            public const int c = 2131493042;
            public const int cancel = 2131493047;
            public const int cancel_appointment = 2131493048;
            public const int cannot_connect_to_the_internet = 2131493049;
            public const int cannot_create_session_note = 2131493050;
            public const int cannot_edit = 2131493051;
            public const int cannot_load_notes = 2131493052;
            public const int cannot_save = 2131493053;
            public const int cannot_start_stop_trial_set = 2131493054;
            public const int cannot_start_trial_set = 2131493055;
            /// <summary>
            /// The can_only_ entries take 2131493043 to 2131493046, all below cancel (2131493047)
            /// declared above them. can_ and canc differ at an underscore against c.
            /// </summary>
            public const int can_only_n_a_behavior_when_an_appointment_is_in_progress = 2131493043;
            public const int can_only_undo_behaviors_when_appointment_is_in_progress = 2131493044;
            public const int can_only_undo_behaviors_when_behavior_is_enabled_applicable = 2131493045;
            public const int can_only_undo_mand_when_appointment_is_in_progress = 2131493046;
            public const int caregiver = 2131493056;
            public const int caregiver_email = 2131493057;
            public const int caregiver_training_sheets = 2131493058;
            public const int categories = 2131493059;
            public const int caution = 2131493060;
            public const int change_activity = 2131493061;
            public const int character_counter_content_description = 2131493062;
            public const int character_counter_pattern = 2131493063;
            public const int choices = 2131493064;
            public const int clear = 2131493065;
            public const int clinic = 2131493066;
            public const int clinic_notes = 2131493067;
            public const int close = 2131493068;
            public const int common_google_play_services_enable_button = 2131493070;
            public const int common_google_play_services_enable_text = 2131493071;
            public const int common_google_play_services_enable_title = 2131493072;
            public const int common_google_play_services_install_button = 2131493073;
            public const int common_google_play_services_install_text = 2131493074;
            public const int common_google_play_services_install_title = 2131493075;
            public const int common_google_play_services_notification_channel_name = 2131493076;
            public const int common_google_play_services_notification_ticker = 2131493077;
            public const int common_google_play_services_unknown_issue = 2131493078;
            public const int common_google_play_services_unsupported_text = 2131493079;
            public const int common_google_play_services_update_button = 2131493080;
            public const int common_google_play_services_update_text = 2131493081;
            public const int common_google_play_services_update_title = 2131493082;
            public const int common_google_play_services_updating_text = 2131493083;
            public const int common_google_play_services_wear_update_text = 2131493084;
            public const int common_open_on_phone = 2131493085;
            public const int common_signin_button_text = 2131493086;
            public const int common_signin_button_text_long = 2131493087;
            public const int community = 2131493088;
            /// <summary>
            /// com_crashlytics_android_build_id is 2131493069, just below the
            /// common_google_play_services_ run that starts at 2131493070. com_ and comm differ at
            /// an underscore against m, so this entry is numbered first although it is declared
            /// after the whole common_ group.
            /// </summary>
            public const int com_crashlytics_android_build_id = 2131493069;
            public const int connectivity = 2131493089;
            public const int consequence = 2131493090;
            public const int continuing_will_overwrite_all_previous_choices_for_all_exemplars_except_for_the_exemplar_being_used_as_a_stimuli = 2131493091;
            public const int correct = 2131493092;
            public const int correspondence = 2131493093;
            public const int create = 2131493094;
            /// <summary>
            /// created (2131493097) is declared before create_appointment (2131493095) and
            /// create_new_exemplar (2131493096) but has the higher value. create_ and created
            /// differ at an underscore against d.
            /// </summary>
            public const int created = 2131493097;
            public const int create_appointment = 2131493095;
            public const int create_new_exemplar = 2131493096;
            public const int creating_appointment = 2131493098;
            public const int current = 2131493099;
            public const int current_hourly_rate = 2131493100;
            public const int current_trial_count = 2131493101;
            public const int curriculum = 2131493102;
            public const int database_upgrade_required = 2131493103;
            public const int date = 2131493104;
            public const int day_care = 2131493105;
            public const int directive = 2131493106;
            public const int distractor = 2131493107;
            public const int distractor_item_type = 2131493108;
            public const int distractor_trial = 2131493109;
            public const int done = 2131493110;
            public const int downloading_behaviors_data = 2131493112;
            public const int downloading_lessons_and_behaviors = 2131493113;
            public const int downloading_mands_data = 2131493114;
            /// <summary>
            /// download_lessons_and_behaviors is 2131493111, below the three downloading_ entries
            /// at 2131493112 to 2131493114 declared above it. download_ and downloadi differ at an
            /// underscore against i.
            /// </summary>
            public const int download_lessons_and_behaviors = 2131493111;
            public const int dressing = 2131493115;
            public const int dtt_sheets = 2131493116;
            public const int echoic = 2131493117;
            public const int edit = 2131493118;
            public const int elapsed = 2131493119;
            public const int end = 2131493120;
            public const int end_time = 2131493121;
            public const int enter_a_name_for_behavior = 2131493122;
            public const int enter_a_name_for_the_behavior = 2131493123;
            public const int enter_a_name_for_the_mand = 2131493124;
            public const int error = 2131493125;
            public const int et = 2131493126;
            public const int exemplars = 2131493129;
            public const int exemplar_generalisation_sheets = 2131493127;
            public const int exemplar_name = 2131493128;
            public const int experimental = 2131493130;
            public const int exportdb = 2131493131;
            public const int fab_transformation_scrim_behavior = 2131493132;
            public const int fab_transformation_sheet_behavior = 2131493133;
            public const int follow_up_activities_for_supervisor = 2131493134;
            public const int frequency = 2131493135;
            public const int frequency_per_hour = 2131493136;
            public const int fully_physical = 2131493137;
            public const int funding_sourse = 2131493138;
            public const int general = 2131493139;
            public const int generalize_across = 2131493140;
            public const int gestural = 2131493141;
            public const int goal = 2131493143;
            /// <summary>
            /// go_offline (2131493142) comes right before goal (2131493143) in value but after it
            /// in the file, since go_ and goa differ at an underscore against a.
            /// </summary>
            public const int go_offline = 2131493142;
            public const int graph = 2131493144;
            public const int Hello = 2131492865;
            public const int hide_bottom_view_on_scroll_behavior = 2131493145;
            public const int home = 2131493146;
            public const int i = 2131493147;
            public const int if_yes_please_list_full_name = 2131493149;
            public const int incorrect = 2131493150;
            public const int indirect_verbal = 2131493151;
            public const int interval_specifications = 2131493152;
            public const int introduced = 2131493153;
            public const int invalid_goal = 2131493154;
            public const int invalid_title = 2131493155;
            /// <summary>
            /// This entry is 2131493148, just above the value 2131493147 and below
            /// if_yes_please_list_full_name at 2131493149. It is declared after invalid_title
            /// because the declaration order puts the underscore after letters.
            /// </summary>
            public const int i_am_authorized_to_sign_and_verify_that_the_services_provided_to_the_client_listed_on_this_form_were_provided_on_the_dates_and_times_are_true_correct_and_complete = 2131493148;
            public const int june_1st = 2131493156;
            /// <summary>
            /// The KEY_ entries are string resource ids like the rest, not the key text. A caller
            /// that needs the key string has to resolve the id through the Android resources first.
            /// The KEY_ names whose part after the prefix starts with an uppercase letter take the
            /// values from 2131492866 up to 2131492944.
            /// </summary>
            public const int KEY_APPOINTMENT_FRAG = 2131492866;
            public const int KEY_APPOINTMENT_ID = 2131492867;
            public const int KEY_BEHAVIOR_NOTE = 2131492868;
            /// <summary>
            /// KEY_BLACK and the other colour-named KEY_ entries are members of String, so each is
            /// the id of a string resource, not of a colour resource.
            /// </summary>
            public const int KEY_BLACK = 2131492869;
            /// <summary>
            /// KEY_CAREGIVERGOALS (2131492870) and KEY_CAREGIVER_NOTES (2131492871) keep their
            /// declaration order in value. An uppercase G sorts before the underscore by character
            /// code, and the declaration order puts letters before the underscore too, so both
            /// orderings agree for this pair.
            /// </summary>
            public const int KEY_CAREGIVERGOALS = 2131492870;
            public const int KEY_CAREGIVER_NOTES = 2131492871;
            public const int KEY_CAREGIVER_WORKSHEET_FRAG = 2131492872;
            public const int KEY_CLINIC_ATTENDANCE = 2131492873;
            public const int KEY_CLINIC_FOLLOWUP_ACTIVITY = 2131492874;
            public const int KEY_CLINIC_GENERAL_NOTES = 2131492875;
            public const int KEY_CLINIC_INAPPROPRIATE_BEHAVIOR_HOME = 2131492876;
            public const int KEY_CLINIC_INAPPROPRIATE_BEHAVIOR_SCHOOL = 2131492877;
            public const int KEY_CLINIC_MATERIAL = 2131492878;
            public const int KEY_CLINIC_PARENT_TRAINING = 2131492879;
            public const int KEY_CLINIC_PEER_SOCIALISATION = 2131492880;
            public const int KEY_CLINIC_SCHEDULING_NOTE = 2131492881;
            public const int KEY_CLINIC_THERAPIST_CONCERN = 2131492882;
            public const int KEY_CORRESPOND_BODY = 2131492883;
            public const int KEY_CORRESPOND_TITLE = 2131492884;
            public const int KEY_CURRENTAPPOINTMENT_INFO = 2131492885;
            public const int KEY_DARK_BLUE = 2131492886;
            public const int KEY_DARK_GRAY = 2131492887;
            public const int KEY_DTT = 2131492888;
            public const int KEY_DTTACTIVITY_FRAG = 2131492889;
            /// <summary>
            /// KEY_DTTInprogress (2131492890), KEY_DTTSELECTION_INFO (2131492891) and KEY_DTT_NOTES
            /// (2131492892) follow the character codes I, S and underscore at the position after
            /// KEY_DTT, so an entry with lowercase letters sits between two uppercase ones without
            /// changing the numbering.
            /// </summary>
            public const int KEY_DTTInprogress = 2131492890;
            /// <summary>
            /// KEY_dttitempos is 2131492945, above KEY_WorksheetType at 2131492944, although it is
            /// declared much earlier. A lowercase letter after KEY_ sorts after every uppercase
            /// one, so the lowercase KEY_ entries take 2131492945 to 2131492957.
            /// </summary>
            public const int KEY_dttitempos = 2131492945;
            public const int KEY_DTTSELECTION_INFO = 2131492891;
            public const int KEY_DTT_NOTES = 2131492892;
            public const int KEY_DTT_WORKSHEET_FRAG = 2131492893;
            public const int KEY_END_TIME = 2131492894;
            public const int KEY_generalisationitempos = 2131492946;
            public const int KEY_GENERALISATION_FRAG = 2131492895;
            public const int KEY_GENERALISATION_SDID = 2131492896;
            public const int KEY_GENERALISATION_WORKSHEET_FRAG = 2131492897;
            public const int KEY_GRAY = 2131492898;
            public const int KEY_GREEN = 2131492899;
            /// <summary>
            /// KEY_GREEN (2131492899) and KEY_GREEN_NEW (2131492900) are distinct resources. Each
            /// id loads only its own string.
            /// </summary>
            public const int KEY_GREEN_NEW = 2131492900;
            public const int KEY_IS_PARENT_PRESENT = 2131492901;
            public const int KEY_lessonid = 2131492947;
            public const int KEY_LIGHT_BLUE = 2131492902;
            public const int KEY_LIGHT_GRAY = 2131492903;
            public const int KEY_LOADAPPOINTMENT_HOME = 2131492904;
            public const int KEY_LOCATION = 2131492905;
            public const int KEY_LOCATION_ENTRY = 2131492906;
            public const int KEY_MAP_FRAG = 2131492907;
            public const int KEY_MEETING_DATE = 2131492908;
            public const int KEY_message = 2131492948;
            public const int KEY_NETACTIVITY_FRAG = 2131492909;
            public const int KEY_NETACTIVITY_NOTES = 2131492910;
            public const int KEY_NETACTIVITY_WORKSHEET_FRAG = 2131492911;
            public const int KEY_netexeitempos = 2131492949;
            public const int KEY_NETEXEMPLAR_FRAG = 2131492912;
            public const int KEY_NETEXEMPLAR_NOTES = 2131492913;
            public const int KEY_NETEXEMPLAR_TEMPLATE_FRAG = 2131492914;
            public const int KEY_NETEXEMPLAR_WORKSHEET_FRAG = 2131492915;
            public const int KEY_NETEXP = 2131492916;
            public const int KEY_NETEXPTEMP = 2131492917;
            public const int KEY_NETEXPTEMPTRIALSET = 2131492918;
            public const int KEY_NETSD = 2131492919;
            public const int KEY_netsditempos = 2131492950;
            public const int KEY_NOTES_FRAG = 2131492920;
            public const int KEY_NOTE_RECORDEDBY = 2131492921;
            public const int KEY_PARENT_FULL_NAME = 2131492922;
            public const int KEY_patientID = 2131492951;
            /// <summary>
            /// KEY_PatientID_cap (2131492924), KEY_PATIENT_ID (2131492923) and KEY_patientID
            /// (2131492951) differ only in case and underscores. C# identifiers are case-sensitive,
            /// so each is a separate constant with a separate value, and a call site that gets the
            /// casing wrong refers to a different resource or fails to compile.
            /// </summary>
            public const int KEY_PatientID_cap = 2131492924;
            public const int KEY_PatientName = 2131492925;
            public const int KEY_patientSiteID = 2131492952;
            public const int KEY_PATIENT_ID = 2131492923;
            public const int KEY_SERVICE_TYPE = 2131492926;
            public const int KEY_SESSION_BODY = 2131492927;
            public const int KEY_SESSION_BODY_CHANGE = 2131492928;
            public const int KEY_SESSION_EXPIRE = 2131492929;
            public const int KEY_signatureType = 2131492953;
            public const int KEY_skillID = 2131492954;
            public const int KEY_START_TIME = 2131492930;
            public const int KEY_SUPERVISOR_CREDENTIAL = 2131492931;
            public const int KEY_SUPERVISOR_NAME = 2131492932;
            public const int KEY_taditempos = 2131492955;
            public const int KEY_TADTrialmanager = 2131492933;
            public const int KEY_TAD_FRAG = 2131492934;
            public const int KEY_TAD_NOTES = 2131492935;
            public const int KEY_TAD_SELECTED_LESSON_INFO = 2131492936;
            public const int KEY_TAD_SELECTED_SD_INFO = 2131492937;
            public const int KEY_TAD_SELECTED_SECTION_INFO = 2131492938;
            public const int KEY_TAD_WORKSHEET = 2131492939;
            public const int KEY_TAD_WORKSHEET_FRAG = 2131492940;
            public const int KEY_therapistID = 2131492956;
            public const int KEY_THERAPIST_NAME_CREDENTIAL = 2131492941;
            public const int KEY_title = 2131492957;
            public const int KEY_UNSELECT_TAG = 2131492942;
            public const int KEY_WHITE = 2131492943;
            public const int KEY_WorksheetType = 2131492944;
            public const int known = 2131493157;
            public const int leading_qs_amp_st = 2131493158;
            public const int leave_of_absence = 2131493159;
            public const int lesson = 2131493160;
            public const int lessons = 2131493161;
            public const int library_name = 2131493162;
            public const int loading_patients = 2131493164;
            public const int load_more = 2131493163;
            public const int location = 2131493165;
            public const int locked = 2131493166;
            public const int login = 2131493167;
            public const int logout = 2131493168;
            public const int lore_ipsum = 2131493169;
            public const int maintenance_checklist = 2131493170;
            public const int mands = 2131493172;
            public const int mands_per_hour = 2131493173;
            /// <summary>
            /// mand_title (2131493171) is declared after mands and mands_per_hour but numbered
            /// before them (2131493172 and 2131493173), since mand_ and mands differ at an
            /// underscore against s.
            /// </summary>
            public const int mand_title = 2131493171;
            public const int map = 2131493174;
            public const int mastered = 2131493175;
            public const int material_needed_from_family = 2131493176;
            public const int measurement = 2131493178;
            public const int measure_opportunity = 2131493177;
            public const int meeting_date = 2131493179;
            public const int message = 2131493180;
            public const int method = 2131493181;
            public const int missed_parent_signature = 2131493182;
            public const int missed_signature = 2131493183;
            public const int missing_appointments = 2131493184;
            public const int model = 2131493185;
            public const int model_observation = 2131493186;
            /// <summary>
            /// The mr_ entries run from 2131493187 to 2131493210 in declaration order. Their names
            /// never put an underscore against a letter at the first point of difference, so the
            /// two orderings do not split them.
            /// </summary>
            public const int mr_button_content_description = 2131493187;
            public const int mr_cast_button_connected = 2131493188;
            public const int mr_cast_button_connecting = 2131493189;
            public const int mr_cast_button_disconnected = 2131493190;
            public const int mr_cast_dialog_title_view_placeholder = 2131493191;
            public const int mr_chooser_searching = 2131493192;
            public const int mr_chooser_title = 2131493193;
            public const int mr_controller_album_art = 2131493194;
            public const int mr_controller_casting_screen = 2131493195;
            public const int mr_controller_close_description = 2131493196;
            public const int mr_controller_collapse_group = 2131493197;
            public const int mr_controller_disconnect = 2131493198;
            public const int mr_controller_expand_group = 2131493199;
            public const int mr_controller_no_info_available = 2131493200;
            public const int mr_controller_no_media_selected = 2131493201;
            public const int mr_controller_pause = 2131493202;
            public const int mr_controller_play = 2131493203;
            public const int mr_controller_stop = 2131493204;
            public const int mr_controller_stop_casting = 2131493205;
            public const int mr_controller_volume_slider = 2131493206;
            public const int mr_dialog_device_header = 2131493207;
            public const int mr_dialog_route_header = 2131493208;
            public const int mr_system_route_name = 2131493209;
            public const int mr_user_route_category_name = 2131493210;
            public const int mt = 2131493211;
            public const int mtrl_chip_close_icon_content_description = 2131493212;
            public const int multiple_distractor_trials_selected = 2131493213;
            public const int name = 2131493215;
            public const int navigate = 2131493216;
            public const int net_activity_history = 2131493217;
            public const int net_activity_sheets = 2131493218;
            public const int net_exemplar_sheets = 2131493219;
            public const int net_exemplar_template = 2131493220;
            public const int new_behavior = 2131493221;
            public const int new_note = 2131493222;
            public const int next = 2131493223;
            public const int none = 2131493229;
            /// <summary>
            /// no_app_scheduled_for_day through no_response (2131493224 to 2131493227) come first,
            /// then non_vocal (2131493228) and none (2131493229), though the file declares none and
            /// non_vocal above them. Here no_ sorts before non, and non_ before none.
            /// </summary>
            public const int non_vocal = 2131493228;
            public const int note = 2131493231;
            public const int notes = 2131493232;
            public const int notes_recorded_by = 2131493233;
            public const int not_on_schedule_reason = 2131493230;
            public const int no_app_scheduled_for_day = 2131493224;
            public const int no_items_to_post = 2131493225;
            public const int no_lessons = 2131493226;
            public const int no_response = 2131493227;
            public const int nr = 2131493234;
            /// <summary>
            /// n_a_behavior is 2131493214, between multiple_distractor_trials_selected at
            /// 2131493213 and name at 2131493215. n_ sorts before na by character code, while the
            /// declaration order moves it below every other n name.
            /// </summary>
            public const int n_a_behavior = 2131493214;
            public const int occurance = 2131493235;
            public const int online = 2131493236;
            public const int operational_definition = 2131493238;
            /// <summary>
            /// operation_defination (2131493237) and operational_definition (2131493238) are two
            /// resources with different names. Each loads only its own string, so a call site must
            /// use the exact one it means.
            /// </summary>
            public const int operation_defination = 2131493237;
            public const int opportunity = 2131493239;
            public const int parent_goals_update = 2131493240;
            public const int parent_present = 2131493241;
            public const int parent_therapist_concern = 2131493242;
            public const int partial_physical = 2131493243;
            public const int password = 2131493244;
            public const int password_toggle_content_description = 2131493245;
            /// <summary>
            /// The path_password_ entries take 2131493246 to 2131493249 in declaration order.
            /// path_password_eye is numbered before its two longer variants because it is a prefix
            /// of them.
            /// </summary>
            public const int path_password_eye = 2131493246;
            public const int path_password_eye_mask_strike_through = 2131493247;
            public const int path_password_eye_mask_visible = 2131493248;
            public const int path_password_strike_through = 2131493249;
            public const int patients = 2131493251;
            public const int patient_show_full_name = 2131493250;
            public const int phone = 2131493252;
            public const int place_rooms_in_the_house = 2131493253;
            public const int please_call_the_scheduler_office_to_add_in_any_missing_appointments_for_the_day = 2131493254;
            public const int please_enter_a_goal = 2131493255;
            public const int please_enter_a_mand_title = 2131493256;
            public const int please_enter_a_valid_username_and_password = 2131493257;
            public const int please_enter_exemplar = 2131493258;
            public const int please_enter_password = 2131493259;
            public const int please_enter_username = 2131493260;
            public const int please_make_sure_all_the_fields_have_the_appropriate_data = 2131493261;
            public const int please_make_sure_all_the_mandatory_fields_have_appropriate_data = 2131493262;
            public const int please_start_set_to_view_or_add_set_notes = 2131493263;
            public const int please_use_skills_to_schedule_an_appointment = 2131493264;
            public const int potentially_lost = 2131493265;
            public const int preview_upcoming = 2131493266;
            public const int previous_session_100 = 2131493267;
            public const int program_checklist = 2131493268;
            public const int prompt = 2131493269;
            public const int proximity = 2131493270;
            public const int refreshing_appointments = 2131493271;
            /// <summary>
            /// remaining_characters_2000 (2131493272) and remaining_characters_3000 (2131493273)
            /// are separate resources. The digits are part of the names only; the ids are the
            /// numbers assigned here.
            /// </summary>
            public const int remaining_characters_2000 = 2131493272;
            public const int remaining_characters_3000 = 2131493273;
            public const int remember_username = 2131493274;
            public const int rephrasing = 2131493275;
            public const int resetting_appointments = 2131493276;
            public const int response = 2131493277;
            public const int review_activities = 2131493278;
            public const int review_exemplars = 2131493279;
            public const int role_play = 2131493280;
            public const int rr = 2131493281;
            public const int rule_governed_box = 2131493282;
            public const int safety_notes = 2131493284;
            public const int save = 2131493285;
            public const int save_amp_stop_appointment = 2131493286;
            public const int scheduled = 2131493287;
            public const int scheduler_note = 2131493288;
            public const int scheduling_concerns = 2131493289;
            public const int school = 2131493290;
            public const int sd = 2131493291;
            public const int search_menu_title = 2131493292;
            public const int section = 2131493293;
            public const int seen = 2131493294;
            public const int selected_activities = 2131493296;
            public const int select_distractors = 2131493295;
            public const int sending_mail = 2131493297;
            public const int service = 2131493298;
            public const int service_type = 2131493299;
            public const int session = 2131493300;
            public const int session_date_time = 2131493301;
            public const int session_expired = 2131493302;
            public const int session_note_already_added_for_this_session = 2131493303;
            public const int session_note_cannot_be_added_for_Scheduled_appointment = 2131493304;
            public const int shirt_target = 2131493305;
            public const int show_behaviors = 2131493306;
            public const int show_exemplars = 2131493307;
            public const int signature = 2131493308;
            public const int signing_in = 2131493309;
            public const int skills_acquisition_treatment_planning_notes_n_please_list_lessons_reviewed_during_this_session_all_specific_lesson_planning_notes_need_to_be_put_into_the_lesson_notes_of_the_specified_lesson = 2131493310;
            public const int skills_registration_incomplete = 2131493311;
            public const int skip = 2131493312;
            public const int skip_low = 2131493313;
            public const int sorry_address_could_not_be_found = 2131493314;
            public const int specific_behavior = 2131493315;
            public const int start_appointment = 2131493316;
            public const int start_set = 2131493317;
            public const int start_time = 2131493318;
            public const int start_time_and_end_time_cannot_be_same = 2131493319;
            public const int start_time_should_be_always_less_than_end_time = 2131493320;
            public const int status_bar_notification_info_overflow = 2131493321;
            public const int stealing_food_confirmed = 2131493322;
            public const int stim_manipulate = 2131493323;
            public const int stop_set = 2131493324;
            /// <summary>
            /// The str...Entry and strtxt entries from strattendeesEntry to strtxtStartTime hold
            /// 2131493325 to 2131493345 in the order declared. Their names have no underscore and
            /// first differ at letters of the same case, so ordinal and case-insensitive order
            /// agree across the run.
            /// </summary>
            public const int strattendeesEntry = 2131493325;
            public const int strfollowUpActivitiesEntry = 2131493326;
            public const int strgeneralNotesIncidentsEntry = 2131493327;
            public const int strinappropriateBehaviorsAtHomeEntry = 2131493328;
            public const int strinappropriateBehaviorsAtSchoolEntry = 2131493329;
            public const int strlocationEntry = 2131493330;
            public const int strmaterialsEntry = 2131493331;
            public const int strnoteRecordedByEntry = 2131493332;
            public const int strparentFullNameEntry = 2131493333;
            public const int strparentTherapistConcernEntry = 2131493334;
            public const int strparentTrainingGoalsEntry = 2131493335;
            public const int strpeerSocializationPlayDatesEntry = 2131493336;
            public const int strschedulingNotesEntry = 2131493337;
            public const int strserviceTypeEntry = 2131493338;
            public const int strsupervisorCredentialEntry = 2131493339;
            public const int strsupervisorNameEntry = 2131493340;
            public const int strtherapistNameWithCredentialEntry = 2131493341;
            public const int strtxtCorrspondBody = 2131493342;
            public const int strtxtEndTime = 2131493343;
            public const int strtxtMeetingDate = 2131493344;
            public const int strtxtStartTime = 2131493345;
            public const int submit = 2131493346;
            public const int supervisor_credential_e_g_bcba_etc = 2131493347;
            public const int supervisor_name = 2131493348;
            public const int supervisor_notes = 2131493349;
            public const int switch_to_dtt = 2131493350;
            public const int switch_to_tad = 2131493351;
            /// <summary>
            /// s_d is 2131493283, between rule_governed_box at 2131493282 and safety_notes at
            /// 2131493284, although it is declared among the t names near the end. s_ sorts before
            /// sa by character code but after every letter in the declaration order.
            /// </summary>
            public const int s_d = 2131493283;
            public const int tad_sheets = 2131493352;
            public const int target = 2131493353;
            public const int targets = 2131493355;
            public const int target_trial_count = 2131493354;
            public const int telehealth = 2131493356;
            public const int test_account = 2131493357;
            public const int test_account_supervisor = 2131493358;
            public const int textual = 2131493359;
            public const int thank_you = 2131493360;
            public const int therapist = 2131493363;
            public const int therapists_names_present_with_credentials_e_g_rbt_bcat_bcaba_etc = 2131493368;
            public const int therapist_missed_signature = 2131493364;
            public const int therapist_name = 2131493365;
            public const int therapist_notes = 2131493366;
            public const int therapist_required = 2131493367;
            public const int there_are_no_exemplars_for_the_selected_activity = 2131493369;
            public const int there_are_no_exemplars_for_the_selected_activity_to_use_for_dtt_trials = 2131493370;
            public const int there_are_no_teaching_steps_for_the_selected_activity_to_use_for_tad_trials = 2131493371;
            /// <summary>
            /// the_database_must_be_upgraded and its longer variant hold 2131493361 and 2131493362,
            /// just below therapist at 2131493363, since the_ sorts before ther.
            /// therapists_names_present_with_credentials_e_g_rbt_bcat_bcaba_etc (2131493368) then
            /// comes after all the therapist_ entries because therapist_ sorts before therapists.
            /// </summary>
            public const int the_database_must_be_upgraded = 2131493361;
            public const int the_database_must_be_upgraded_but_you_have_unposted_changes_that_need_to_be_sent_to_the_server_first = 2131493362;
            public const int this_patient_is_missing_a_mapping_between_erp_and_skills_systems = 2131493372;
            public const int title = 2131493373;
            public const int title_title_title_title_title_title_title_title = 2131493374;
            public const int today = 2131493375;
            /// <summary>
            /// Total_Mands_Per_Hour is 2131492958, right after KEY_title at 2131492957 and before
            /// _2016 at 2131492959. Its uppercase T places it among the uppercase names by value,
            /// while the case-insensitive declaration order lists it among the lowercase t entries.
            /// </summary>
            public const int Total_Mands_Per_Hour = 2131492958;
            public const int trials_cannot_be_performed_for_a_completed_appointment = 2131493379;
            /// <summary>
            /// trial_1, trial_25 and trial_type take 2131493376 to 2131493378, and
            /// trials_cannot_be_performed_for_a_completed_appointment, declared above them, follows
            /// at 2131493379, since trial_ sorts before trials.
            /// </summary>
            public const int trial_1 = 2131493376;
            public const int trial_25 = 2131493377;
            public const int trial_type = 2131493378;
            public const int type = 2131493380;
            public const int undo = 2131493381;
            public const int undo_behavior = 2131493382;
            public const int undo_mand = 2131493383;
            public const int undo_trial = 2131493384;
            public const int unknown = 2131493385;
            public const int unposted = 2131493386;
            public const int upcoming_exemplar = 2131493387;
            public const int username = 2131493389;
            public const int user_manual = 2131493388;
            public const int visual_texual = 2131493390;
            public const int warning = 2131493391;
            public const int wednesday = 2131493392;
            public const int who_attended = 2131493393;
            public const int would_you_like_to_undo_the_last_button_press_for_his_mand = 2131493394;
            /// <summary>
            /// your_account_has_been_locked (2131493400) and
            /// your_session_has_expired_and_you_were_logged_out (2131493401) come after all five
            /// you_ entries (2131493395 to 2131493399), because you_ sorts before your. 2131493401
            /// is the highest value in the class.
            /// </summary>
            public const int your_account_has_been_locked = 2131493400;
            public const int your_session_has_expired_and_you_were_logged_out = 2131493401;
            public const int you_are_on_a_leave_of_absence_and_cannot_login_please_contact_hr = 2131493395;
            public const int you_can_only_login_to_one_device_at_a_time_and_so_were_logged_out = 2131493396;
            public const int you_logged_in_through_another_device = 2131493397;
            public const int you_need_to_stop_this_set_before_beginning_a_new_one = 2131493398;
            public const int you_will_need_to_login_to_Skills_to_finish_your_registration_before_you_can_login_to_Logbook = 2131493399;
            /// <summary>
            /// Each of these names begins with an underscore. Without it, _2016, _3, _4 and _5
            /// would begin with a digit and _new would be the keyword new, and neither is a valid
            /// C# identifier. Code must use them with the underscore.
            /// </summary>
            public const int _2016 = 2131492959;
            public const int _3 = 2131492960;
            public const int _4 = 2131492961;
            public const int _5 = 2131492962;
            /// <summary>
            /// _new is 2131492963, the last of the underscore-prefixed block that runs from
            /// 2131492959. The lowercase names start right after it with
            /// abc_action_bar_home_description at 2131492964.
            /// </summary>
            public const int _new = 2131492963;
            
            /// <summary>
            /// The static constructor is the type initializer, which the runtime runs at most once
            /// per application domain. Const fields are compiled into the code that reads them as
            /// literal values, so reading one of the constants above uses the number written here.
            /// </summary>
            static String() {
                // The call goes to ResourceIdManager in Android.Runtime with no arguments.
                // global:: keeps the name from being resolved against the SkillsLogBook.Droid
                // namespace or the Resource classes around it.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            /// <summary>
            /// The private constructor keeps code outside this class from creating an instance. All
            /// members are constants read through the type name. Inside Resource the name String
            /// refers to this class, so code there that needs the text type has to write
            /// System.String or string.
            /// </summary>
            private String() {
            }
        }
    }
}
#pragma warning restore 1591
