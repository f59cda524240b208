#pragma warning disable 1591

namespace SkillsLogBook.Droid {
    
    
    public partial class Resource {
        

        public partial class Dimension {
            
            // aapt resource value: 0x7f060342
            public const int abc_action_bar_content_inset_material = 2131100482;
            
            // aapt resource value: 0x7f060343
            public const int abc_action_bar_content_inset_with_nav = 2131100483;
            
            // aapt resource value: 0x7f060344
            public const int abc_action_bar_default_height_material = 2131100484;
            
            // aapt resource value: 0x7f060345
            public const int abc_action_bar_default_padding_end_material = 2131100485;
            
            // aapt resource value: 0x7f060346
            public const int abc_action_bar_default_padding_start_material = 2131100486;
            
            // aapt resource value: 0x7f060347
            public const int abc_action_bar_elevation_material = 2131100487;
            
            // aapt resource value: 0x7f060348
            public const int abc_action_bar_icon_vertical_padding_material = 2131100488;
            
            // aapt resource value: 0x7f060349
            public const int abc_action_bar_overflow_padding_end_material = 2131100489;
            
            // aapt resource value: 0x7f06034a
            public const int abc_action_bar_overflow_padding_start_material = 2131100490;
            
            // aapt resource value: 0x7f06034b
            public const int abc_action_bar_stacked_max_height = 2131100491;
            
            // aapt resource value: 0x7f06034c
            public const int abc_action_bar_stacked_tab_max_width = 2131100492;
            
            // aapt resource value: 0x7f06034d
            public const int abc_action_bar_subtitle_bottom_margin_material = 2131100493;
            
            // aapt resource value: 0x7f06034e
            public const int abc_action_bar_subtitle_top_margin_material = 2131100494;
            
            // aapt resource value: 0x7f06034f
            public const int abc_action_button_min_height_material = 2131100495;
            
            // aapt resource value: 0x7f060350
            public const int abc_action_button_min_width_material = 2131100496;
            
            // aapt resource value: 0x7f060351
            public const int abc_action_button_min_width_overflow_material = 2131100497;
            
            // aapt resource value: 0x7f060352
            public const int abc_alert_dialog_button_bar_height = 2131100498;
            
            // aapt resource value: 0x7f060353
            public const int abc_alert_dialog_button_dimen = 2131100499;
            
            // aapt resource value: 0x7f060354
            public const int abc_button_inset_horizontal_material = 2131100500;
            
            // aapt resource value: 0x7f060355
            public const int abc_button_inset_vertical_material = 2131100501;
            
            // aapt resource value: 0x7f060356
            public const int abc_button_padding_horizontal_material = 2131100502;
            
            // aapt resource value: 0x7f060357
            public const int abc_button_padding_vertical_material = 2131100503;
            
            // aapt resource value: 0x7f060358
            public const int abc_cascading_menus_min_smallest_width = 2131100504;
            
            // aapt resource value: 0x7f060359
            public const int abc_config_prefDialogWidth = 2131100505;
            
            // aapt resource value: 0x7f06035a
            public const int abc_control_corner_material = 2131100506;
            
            // aapt resource value: 0x7f06035b
            public const int abc_control_inset_material = 2131100507;
            
            // aapt resource value: 0x7f06035c
            public const int abc_control_padding_material = 2131100508;
            
            // aapt resource value: 0x7f06035d
            public const int abc_dialog_corner_radius_material = 2131100509;
            
            // aapt resource value: 0x7f06035e
            public const int abc_dialog_fixed_height_major = 2131100510;
            
            // aapt resource value: 0x7f06035f
            public const int abc_dialog_fixed_height_minor = 2131100511;
            
            // aapt resource value: 0x7f060360
            public const int abc_dialog_fixed_width_major = 2131100512;
            
            // aapt resource value: 0x7f060361
            public const int abc_dialog_fixed_width_minor = 2131100513;
            
            // aapt resource value: 0x7f060362
            public const int abc_dialog_list_padding_bottom_no_buttons = 2131100514;
            
            // aapt resource value: 0x7f060363
            public const int abc_dialog_list_padding_top_no_title = 2131100515;
            
            // aapt resource value: 0x7f060364
            public const int abc_dialog_min_width_major = 2131100516;
            
            // aapt resource value: 0x7f060365
            public const int abc_dialog_min_width_minor = 2131100517;
            
            // aapt resource value: 0x7f060366
            public const int abc_dialog_padding_material = 2131100518;
            
            // aapt resource value: 0x7f060367
            public const int abc_dialog_padding_top_material = 2131100519;
            
            // aapt resource value: 0x7f060368
            public const int abc_dialog_title_divider_material = 2131100520;
            
            // aapt resource value: 0x7f060369
            public const int abc_disabled_alpha_material_dark = 2131100521;
            
            // aapt resource value: 0x7f06036a
            public const int abc_disabled_alpha_material_light = 2131100522;
            
            // aapt resource value: 0x7f06036b
            public const int abc_dropdownitem_icon_width = 2131100523;
            
            // aapt resource value: 0x7f06036c
            public const int abc_dropdownitem_text_padding_left = 2131100524;
            
            // aapt resource value: 0x7f06036d
            public const int abc_dropdownitem_text_padding_right = 2131100525;
            
            // aapt resource value: 0x7f06036e
            public const int abc_edit_text_inset_bottom_material = 2131100526;
            
            // aapt resource value: 0x7f06036f
            public const int abc_edit_text_inset_horizontal_material = 2131100527;
            
            // aapt resource value: 0x7f060370
            public const int abc_edit_text_inset_top_material = 2131100528;
            
            // aapt resource value: 0x7f060371
            public const int abc_floating_window_z = 2131100529;
            
            // aapt resource value: 0x7f060372
            public const int abc_list_item_padding_horizontal_material = 2131100530;
            
            // aapt resource value: 0x7f060373
            public const int abc_panel_menu_list_width = 2131100531;
            
            // aapt resource value: 0x7f060374
            public const int abc_progress_bar_height_material = 2131100532;
            
            // aapt resource value: 0x7f060375
            public const int abc_search_view_preferred_height = 2131100533;
            
            // aapt resource value: 0x7f060376
            public const int abc_search_view_preferred_width = 2131100534;
            
            // aapt resource value: 0x7f060377
            public const int abc_seekbar_track_background_height_material = 2131100535;
            
            // aapt resource value: 0x7f060378
            public const int abc_seekbar_track_progress_height_material = 2131100536;
            
            // aapt resource value: 0x7f060379
            public const int abc_select_dialog_padding_start_material = 2131100537;
            
            // aapt resource value: 0x7f06037a
            public const int abc_switch_padding = 2131100538;
            
            // aapt resource value: 0x7f06037b
            public const int abc_text_size_body_1_material = 2131100539;
            
            // aapt resource value: 0x7f06037c
            public const int abc_text_size_body_2_material = 2131100540;
            
            // aapt resource value: 0x7f06037d
            public const int abc_text_size_button_material = 2131100541;
            
            // aapt resource value: 0x7f06037e
            public const int abc_text_size_caption_material = 2131100542;
            
            // aapt resource value: 0x7f06037f
            public const int abc_text_size_display_1_material = 2131100543;
            
            // aapt resource value: 0x7f060380
            public const int abc_text_size_display_2_material = 2131100544;
            
            // aapt resource value: 0x7f060381
            public const int abc_text_size_display_3_material = 2131100545;
            
            // aapt resource value: 0x7f060382
            public const int abc_text_size_display_4_material = 2131100546;
            
            // aapt resource value: 0x7f060383
            public const int abc_text_size_headline_material = 2131100547;
            
            // aapt resource value: 0x7f060384
            public const int abc_text_size_large_material = 2131100548;
            
            // aapt resource value: 0x7f060385
            public const int abc_text_size_medium_material = 2131100549;
            
            // aapt resource value: 0x7f060386
            public const int abc_text_size_menu_header_material = 2131100550;
            
            // aapt resource value: 0x7f060387
            public const int abc_text_size_menu_material = 2131100551;
            
            // aapt resource value: 0x7f060388
            public const int abc_text_size_small_material = 2131100552;
            
            // aapt resource value: 0x7f060389
            public const int abc_text_size_subhead_material = 2131100553;
            
            // aapt resource value: 0x7f06038a
            public const int abc_text_size_subtitle_material_toolbar = 2131100554;
            
            // aapt resource value: 0x7f06038b
            public const int abc_text_size_title_material = 2131100555;
            
            // aapt resource value: 0x7f06038c
            public const int abc_text_size_title_material_toolbar = 2131100556;
            
            // aapt resource value: 0x7f060000
            public const int Act_Back = 2131099648;
            
            // aapt resource value: 0x7f060001
            public const int Act_imggear_height = 2131099649;
            
            // aapt resource value: 0x7f060002
            public const int Act_layout_marginRight = 2131099650;
            
            // aapt resource value: 0x7f060003
            public const int Act_logo_paddingleft = 2131099651;
            
            // aapt resource value: 0x7f060004
            public const int App_AppappointmentStatusLabel_marginLeft = 2131099652;
            
            // aapt resource value: 0x7f06000b
            public const int App_buttons = 2131099659;
            
            // aapt resource value: 0x7f060005
            public const int App_Labels_height = 2131099653;
            
            // aapt resource value: 0x7f06000c
            public const int App_lblAppointment_height = 2131099660;
            
            // aapt resource value: 0x7f06000d
            public const int App_lblAppointment_leftpadding = 2131099661;
            
            // aapt resource value: 0x7f060006
            public const int App_Lin_padding = 2131099654;
            
            // aapt resource value: 0x7f060007
            public const int App_Safetynote_seen_btn = 2131099655;
            
            // aapt resource value: 0x7f060008
            public const int App_Safetynote_seen_lst_height = 2131099656;
            
            // aapt resource value: 0x7f06000e
            public const int App_secondsLabel_marginLeft = 2131099662;
            
            // aapt resource value: 0x7f06000f
            public const int App_textview_marginRight = 2131099663;
            
            // aapt resource value: 0x7f060009
            public const int App_Timer_Labels_height = 2131099657;
            
            // aapt resource value: 0x7f06000a
            public const int App_Timer_markasread_width = 2131099658;
            
            // aapt resource value: 0x7f06038d
            public const int beh_btnPopup_height_width = 2131100557;
            
            // aapt resource value: 0x7f06038e
            public const int beh_btn_height = 2131100558;
            
            // aapt resource value: 0x7f06038f
            public const int beh_edit_height = 2131100559;
            
            // aapt resource value: 0x7f060390
            public const int beh_img_height_width = 2131100560;
            
            // aapt resource value: 0x7f060391
            public const int beh_margins = 2131100561;
            
            // aapt resource value: 0x7f060392
            public const int beh_margins_low = 2131100562;
            
            // aapt resource value: 0x7f060393
            public const int beh_refresh_height_width = 2131100563;
            
            // aapt resource value: 0x7f060394
            public const int beh_rightarrow_height = 2131100564;
            
            // aapt resource value: 0x7f060395
            public const int beh_rightarrow_width = 2131100565;
            
            // aapt resource value: 0x7f060396
            public const int beh_toppan_height = 2131100566;
            
            // aapt resource value: 0x7f060397
            public const int beh_txt_height = 2131100567;
            
            // aapt resource value: 0x7f060398
            public const int browser_actions_context_menu_max_width = 2131100568;
            
            // aapt resource value: 0x7f060399
            public const int browser_actions_context_menu_min_padding = 2131100569;
            
            // aapt resource value: 0x7f06039a
            public const int cardview_compat_inset_shadow = 2131100570;
            
            // aapt resource value: 0x7f06039b
            public const int cardview_default_elevation = 2131100571;
            
            // aapt resource value: 0x7f06039c
            public const int cardview_default_radius = 2131100572;
            
            // aapt resource value: 0x7f06039d
            public const int compat_button_inset_horizontal_material = 2131100573;
            
            // aapt resource value: 0x7f06039e
            public const int compat_button_inset_vertical_material = 2131100574;
            
            // aapt resource value: 0x7f06039f
            public const int compat_button_padding_horizontal_material = 2131100575;
            
            // aapt resource value: 0x7f0603a0
            public const int compat_button_padding_vertical_material = 2131100576;
            
            // aapt resource value: 0x7f0603a1
            public const int compat_control_corner_material = 2131100577;
            
            // aapt resource value: 0x7f0603a2
            public const int compat_notification_large_icon_max_height = 2131100578;
            
            // aapt resource value: 0x7f0603a3
            public const int compat_notification_large_icon_max_width = 2131100579;
            
            // aapt resource value: 0x7f0603a4
            public const int controlsHeight = 2131100580;
            
            // aapt resource value: 0x7f06001b
            public const int Control_margin_med = 2131099675;
            
            // aapt resource value: 0x7f060010
            public const int Control_margin_Padding1 = 2131099664;
            
            // aapt resource value: 0x7f060011
            public const int Control_margin_Padding10 = 2131099665;
            
            // aapt resource value: 0x7f060012
            public const int Control_margin_Padding11 = 2131099666;
            
            // aapt resource value: 0x7f060013
            public const int Control_margin_Padding2 = 2131099667;
            
            // aapt resource value: 0x7f060014
            public const int Control_margin_Padding3 = 2131099668;
            
            // aapt resource value: 0x7f060015
            public const int Control_margin_Padding4 = 2131099669;
            
            // aapt resource value: 0x7f060016
            public const int Control_margin_Padding5 = 2131099670;
            
            // aapt resource value: 0x7f060017
            public const int Control_margin_Padding6 = 2131099671;
            
            // aapt resource value: 0x7f060018
            public const int Control_margin_Padding7 = 2131099672;
            
            // aapt resource value: 0x7f060019
            public const int Control_margin_Padding8 = 2131099673;
            
            // aapt resource value: 0x7f06001a
            public const int Control_margin_Padding9 = 2131099674;
            
            // aapt resource value: 0x7f06001c
            public const int Control_margin_small = 2131099676;
            
            // aapt resource value: 0x7f06001d
            public const int Control_prompt_margin = 2131099677;
            
            // aapt resource value: 0x7f0603a5
            public const int design_appbar_elevation = 2131100581;
            
            // aapt resource value: 0x7f0603a6
            public const int design_bottom_navigation_active_item_max_width = 2131100582;
            
            // aapt resource value: 0x7f0603a7
            public const int design_bottom_navigation_active_item_min_width = 2131100583;
            
            // aapt resource value: 0x7f0603a8
            public const int design_bottom_navigation_active_text_size = 2131100584;
            
            // aapt resource value: 0x7f0603a9
            public const int design_bottom_navigation_elevation = 2131100585;
            
            // aapt resource value: 0x7f0603aa
            public const int design_bottom_navigation_height = 2131100586;
            
            // aapt resource value: 0x7f0603ab
            public const int design_bottom_navigation_icon_size = 2131100587;
            
            // aapt resource value: 0x7f0603ac
            public const int design_bottom_navigation_item_max_width = 2131100588;
            
            // aapt resource value: 0x7f0603ad
            public const int design_bottom_navigation_item_min_width = 2131100589;
            
            // aapt resource value: 0x7f0603ae
            public const int design_bottom_navigation_margin = 2131100590;
            
            // aapt resource value: 0x7f0603af
            public const int design_bottom_navigation_shadow_height = 2131100591;
            
            // aapt resource value: 0x7f0603b0
            public const int design_bottom_navigation_text_size = 2131100592;
            
            // aapt resource value: 0x7f0603b1
            public const int design_bottom_sheet_modal_elevation = 2131100593;
            
            // aapt resource value: 0x7f0603b2
            public const int design_bottom_sheet_peek_height_min = 2131100594;
            
            // aapt resource value: 0x7f0603b3
            public const int design_fab_border_width = 2131100595;
            
            // aapt resource value: 0x7f0603b4
            public const int design_fab_elevation = 2131100596;
            
            // aapt resource value: 0x7f0603b5
            public const int design_fab_image_size = 2131100597;
            
            // aapt resource value: 0x7f0603b6
            public const int design_fab_size_mini = 2131100598;
            
            // aapt resource value: 0x7f0603b7
            public const int design_fab_size_normal = 2131100599;
            
            // aapt resource value: 0x7f0603b8
            public const int design_fab_translation_z_hovered_focused = 2131100600;
            
            // aapt resource value: 0x7f0603b9
            public const int design_fab_translation_z_pressed = 2131100601;
            
            // aapt resource value: 0x7f0603ba
            public const int design_navigation_elevation = 2131100602;
            
            // aapt resource value: 0x7f0603bb
            public const int design_navigation_icon_padding = 2131100603;
            
            // aapt resource value: 0x7f0603bc
            public const int design_navigation_icon_size = 2131100604;
            
            // aapt resource value: 0x7f0603bd
            public const int design_navigation_item_horizontal_padding = 2131100605;
            
            // aapt resource value: 0x7f0603be
            public const int design_navigation_item_icon_padding = 2131100606;
            
            // aapt resource value: 0x7f0603bf
            public const int design_navigation_max_width = 2131100607;
            
            // aapt resource value: 0x7f0603c0
            public const int design_navigation_padding_bottom = 2131100608;
            
            // aapt resource value: 0x7f0603c1
            public const int design_navigation_separator_vertical_padding = 2131100609;
            
            // aapt resource value: 0x7f0603c2
            public const int design_snackbar_action_inline_max_width = 2131100610;
            
            // aapt resource value: 0x7f0603c3
            public const int design_snackbar_background_corner_radius = 2131100611;
            
            // aapt resource value: 0x7f0603c4
            public const int design_snackbar_elevation = 2131100612;
            
            // aapt resource value: 0x7f0603c5
            public const int design_snackbar_extra_spacing_horizontal = 2131100613;
            
            // aapt resource value: 0x7f0603c6
            public const int design_snackbar_max_width = 2131100614;
            
            // aapt resource value: 0x7f0603c7
            public const int design_snackbar_min_width = 2131100615;
            
            // aapt resource value: 0x7f0603c8
            public const int design_snackbar_padding_horizontal = 2131100616;
            
            // aapt resource value: 0x7f0603c9
            public const int design_snackbar_padding_vertical = 2131100617;
            
            // aapt resource value: 0x7f0603ca
            public const int design_snackbar_padding_vertical_2lines = 2131100618;
            
            // aapt resource value: 0x7f0603cb
            public const int design_snackbar_text_size = 2131100619;
            
            // aapt resource value: 0x7f0603cc
            public const int design_tab_max_width = 2131100620;
            
            // aapt resource value: 0x7f0603cd
            public const int design_tab_scrollable_min_width = 2131100621;
            
            // aapt resource value: 0x7f0603ce
            public const int design_tab_text_size = 2131100622;
            
            // aapt resource value: 0x7f0603cf
            public const int design_tab_text_size_2line = 2131100623;
            
            // aapt resource value: 0x7f0603d0
            public const int design_textinput_caption_translate_y = 2131100624;
            
            // aapt resource value: 0x7f0603d1
            public const int disabled_alpha_material_dark = 2131100625;
            
            // aapt resource value: 0x7f0603d2
            public const int disabled_alpha_material_light = 2131100626;
            
            // aapt resource value: 0x7f06001e
            public const int Drawer_dimention_width = 2131099678;
            
            // aapt resource value: 0x7f06001f
            public const int Drawer_panel_width = 2131099679;
            
            // aapt resource value: 0x7f060025
            public const int Dttw_arrow_left_height = 2131099685;
            
            // aapt resource value: 0x7f060026
            public const int Dttw_arrow_left_width = 2131099686;
            
            // aapt resource value: 0x7f060027
            public const int Dttw_btnPreview_marginL = 2131099687;
            
            // aapt resource value: 0x7f060028
            public const int Dttw_btnPreview_width = 2131099688;
            
            // aapt resource value: 0x7f06002b
            public const int Dttw_btnstart_height = 2131099691;
            
            // aapt resource value: 0x7f06002a
            public const int Dttw_btns_width = 2131099690;
            
            // aapt resource value: 0x7f06002c
            public const int Dttw_btnundotrial_width = 2131099692;
            
            // aapt resource value: 0x7f060029
            public const int Dttw_btn_height = 2131099689;
            
            // aapt resource value: 0x7f06002d
            public const int Dttw_deletex_width = 2131099693;
            
            // aapt resource value: 0x7f060020
            public const int Dttw_DttwtrialNumber_width = 2131099680;
            
            // aapt resource value: 0x7f06002e
            public const int Dttw_infoimg_height = 2131099694;
            
            // aapt resource value: 0x7f060021
            public const int Dttw_Labels_header_height = 2131099681;
            
            // aapt resource value: 0x7f060022
            public const int Dttw_Labels_height = 2131099682;
            
            // aapt resource value: 0x7f06002f
            public const int Dttw_lblDistractorHeader_width = 2131099695;
            
            // aapt resource value: 0x7f060030
            public const int Dttw_lblDistractor_width = 2131099696;
            
            // aapt resource value: 0x7f060031
            public const int Dttw_lessonNameHeader_height = 2131099697;
            
            // aapt resource value: 0x7f060032
            public const int Dttw_lin_height = 2131099698;
            
            // aapt resource value: 0x7f060033
            public const int Dttw_margin1 = 2131099699;
            
            // aapt resource value: 0x7f060034
            public const int Dttw_marginL = 2131099700;
            
            // aapt resource value: 0x7f060035
            public const int Dttw_margin_prompt = 2131099701;
            
            // aapt resource value: 0x7f060036
            public const int Dttw_noteedit_height = 2131099702;
            
            // aapt resource value: 0x7f060037
            public const int Dttw_padding = 2131099703;
            
            // aapt resource value: 0x7f060039
            public const int Dttw_panelRandomDistractor_width = 2131099705;
            
            // aapt resource value: 0x7f06003a
            public const int Dttw_panexemplar_width = 2131099706;
            
            // aapt resource value: 0x7f06003b
            public const int Dttw_panprompt_height = 2131099707;
            
            // aapt resource value: 0x7f060038
            public const int Dttw_pan_height = 2131099704;
            
            // aapt resource value: 0x7f06003c
            public const int Dttw_pn_height = 2131099708;
            
            // aapt resource value: 0x7f06003d
            public const int Dttw_preview_width = 2131099709;
            
            // aapt resource value: 0x7f060023
            public const int Dttw_Toggle_height = 2131099683;
            
            // aapt resource value: 0x7f060024
            public const int Dttw_Toggle_width = 2131099684;
            
            // aapt resource value: 0x7f06003e
            public const int Dttw_txtScroll_height = 2131099710;
            
            // aapt resource value: 0x7f0603d3
            public const int dwr_img_width = 2131100627;
            
            // aapt resource value: 0x7f0603d4
            public const int fastscroll_default_thickness = 2131100628;
            
            // aapt resource value: 0x7f0603d5
            public const int fastscroll_margin = 2131100629;
            
            // aapt resource value: 0x7f0603d6
            public const int fastscroll_minimum_range = 2131100630;
            
            // aapt resource value: 0x7f0603d7
            public const int highlight_alpha_material_colored = 2131100631;
            
            // aapt resource value: 0x7f0603d8
            public const int highlight_alpha_material_dark = 2131100632;
            
            // aapt resource value: 0x7f0603d9
            public const int highlight_alpha_material_light = 2131100633;
            
            // aapt resource value: 0x7f0603da
            public const int hint_alpha_material_dark = 2131100634;
            
            // aapt resource value: 0x7f0603db
            public const int hint_alpha_material_light = 2131100635;
            
            // aapt resource value: 0x7f0603dc
            public const int hint_pressed_alpha_material_dark = 2131100636;
            
            // aapt resource value: 0x7f0603dd
            public const int hint_pressed_alpha_material_light = 2131100637;
            
            // aapt resource value: 0x7f060046
            public const int HmbtnHeight = 2131099718;
            
            // aapt resource value: 0x7f060047
            public const int Hmbtn_DownldLessn_Height_weidth = 2131099719;
            
            // aapt resource value: 0x7f060048
            public const int Hmbtn_img_online = 2131099720;
            
            // aapt resource value: 0x7f06003f
            public const int HmDayButton = 2131099711;
            
            // aapt resource value: 0x7f060049
            public const int HmlistPadding = 2131099721;
            
            // aapt resource value: 0x7f06004a
            public const int Hmmargin = 2131099722;
            
            // aapt resource value: 0x7f06004b
            public const int HmpanelMargin = 2131099723;
            
            // aapt resource value: 0x7f060040
            public const int HmRLPadding = 2131099712;
            
            // aapt resource value: 0x7f06004c
            public const int Hmtxtnoitem = 2131099724;
            
            // aapt resource value: 0x7f0603de
            public const int hm_linear_padding = 2131100638;
            
            // aapt resource value: 0x7f060041
            public const int Hm_list_adaptor = 2131099713;
            
            // aapt resource value: 0x7f060042
            public const int Hm_list_dot = 2131099714;
            
            // aapt resource value: 0x7f060043
            public const int Hm_list_dot_top_padding = 2131099715;
            
            // aapt resource value: 0x7f060044
            public const int Hm_list_info_height = 2131099716;
            
            // aapt resource value: 0x7f060045
            public const int Hm_list_right_arrow_height = 2131099717;
            
            // aapt resource value: 0x7f0603df
            public const int item_touch_helper_max_drag_scroll_per_frame = 2131100639;
            
            // aapt resource value: 0x7f0603e0
            public const int item_touch_helper_swipe_escape_max_velocity = 2131100640;
            
            // aapt resource value: 0x7f0603e1
            public const int item_touch_helper_swipe_escape_velocity = 2131100641;
            
            // aapt resource value: 0x7f0603e2
            public const int labelsHeight = 2131100642;
            
            // aapt resource value: 0x7f0603e4
            public const int logoHeight = 2131100644;
            
            // aapt resource value: 0x7f0603e3
            public const int log_folder_value = 2131100643;
            
            // aapt resource value: 0x7f0603e5
            public const int ltadw_btnpopup_height_width = 2131100645;
            
            // aapt resource value: 0x7f0603e6
            public const int ltadw_margin = 2131100646;
            
            // aapt resource value: 0x7f0603e7
            public const int ltadw_skip_button_height = 2131100647;
            
            // aapt resource value: 0x7f0603e8
            public const int ltadw_skip_button_width = 2131100648;
            
            // aapt resource value: 0x7f06004d
            public const int MandPopupDrawerMenuList_height = 2131099725;
            
            // aapt resource value: 0x7f06004e
            public const int MandsPopupDrawerMenuList_height = 2131099726;
            
            // aapt resource value: 0x7f0603e9
            public const int mr_controller_volume_group_list_item_height = 2131100649;
            
            // aapt resource value: 0x7f0603ea
            public const int mr_controller_volume_group_list_item_icon_size = 2131100650;
            
            // aapt resource value: 0x7f0603eb
            public const int mr_controller_volume_group_list_max_height = 2131100651;
            
            // aapt resource value: 0x7f0603ec
            public const int mr_controller_volume_group_list_padding_top = 2131100652;
            
            // aapt resource value: 0x7f0603ed
            public const int mr_dialog_fixed_width_major = 2131100653;
            
            // aapt resource value: 0x7f0603ee
            public const int mr_dialog_fixed_width_minor = 2131100654;
            
            // aapt resource value: 0x7f0603ef
            public const int mtrl_bottomappbar_fabOffsetEndMode = 2131100655;
            
            // aapt resource value: 0x7f0603f0
            public const int mtrl_bottomappbar_fab_cradle_margin = 2131100656;
            
            // aapt resource value: 0x7f0603f1
            public const int mtrl_bottomappbar_fab_cradle_rounded_corner_radius = 2131100657;
            
            // aapt resource value: 0x7f0603f2
            public const int mtrl_bottomappbar_fab_cradle_vertical_offset = 2131100658;
            
            // aapt resource value: 0x7f0603f3
            public const int mtrl_bottomappbar_height = 2131100659;
            
            // aapt resource value: 0x7f0603f4
            public const int mtrl_btn_corner_radius = 2131100660;
            
            // aapt resource value: 0x7f0603f5
            public const int mtrl_btn_dialog_btn_min_width = 2131100661;
            
            // aapt resource value: 0x7f0603f6
            public const int mtrl_btn_disabled_elevation = 2131100662;
            
            // aapt resource value: 0x7f0603f7
            public const int mtrl_btn_disabled_z = 2131100663;
            
            // aapt resource value: 0x7f0603f8
            public const int mtrl_btn_elevation = 2131100664;
            
            // aapt resource value: 0x7f0603f9
            public const int mtrl_btn_focused_z = 2131100665;
            
            // aapt resource value: 0x7f0603fa
            public const int mtrl_btn_hovered_z = 2131100666;
            
            // aapt resource value: 0x7f0603fb
            public const int mtrl_btn_icon_btn_padding_left = 2131100667;
            
            // aapt resource value: 0x7f0603fc
            public const int mtrl_btn_icon_padding = 2131100668;
            
            // aapt resource value: 0x7f0603fd
            public const int mtrl_btn_inset = 2131100669;
            
            // aapt resource value: 0x7f0603fe
            public const int mtrl_btn_letter_spacing = 2131100670;
            
            // aapt resource value: 0x7f0603ff
            public const int mtrl_btn_padding_bottom = 2131100671;
            
            // aapt resource value: 0x7f060400
            public const int mtrl_btn_padding_left = 2131100672;
            
            // aapt resource value: 0x7f060401
            public const int mtrl_btn_padding_right = 2131100673;
            
            // aapt resource value: 0x7f060402
            public const int mtrl_btn_padding_top = 2131100674;
            
            // aapt resource value: 0x7f060403
            public const int mtrl_btn_pressed_z = 2131100675;
            
            // aapt resource value: 0x7f060404
            public const int mtrl_btn_stroke_size = 2131100676;
            
            // aapt resource value: 0x7f060405
            public const int mtrl_btn_text_btn_icon_padding = 2131100677;
            
            // aapt resource value: 0x7f060406
            public const int mtrl_btn_text_btn_padding_left = 2131100678;
            
            // aapt resource value: 0x7f060407
            public const int mtrl_btn_text_btn_padding_right = 2131100679;
            
            // aapt resource value: 0x7f060408
            public const int mtrl_btn_text_size = 2131100680;
            
            // aapt resource value: 0x7f060409
            public const int mtrl_btn_z = 2131100681;
            
            // aapt resource value: 0x7f06040a
            public const int mtrl_card_elevation = 2131100682;
            
            // aapt resource value: 0x7f06040b
            public const int mtrl_card_spacing = 2131100683;
            
            // aapt resource value: 0x7f06040c
            public const int mtrl_chip_pressed_translation_z = 2131100684;
            
            // aapt resource value: 0x7f06040d
            public const int mtrl_chip_text_size = 2131100685;
            
            // aapt resource value: 0x7f06040e
            public const int mtrl_fab_elevation = 2131100686;
            
            // aapt resource value: 0x7f06040f
            public const int mtrl_fab_translation_z_hovered_focused = 2131100687;
            
            // aapt resource value: 0x7f060410
            public const int mtrl_fab_translation_z_pressed = 2131100688;
            
            // aapt resource value: 0x7f060411
            public const int mtrl_navigation_elevation = 2131100689;
            
            // aapt resource value: 0x7f060412
            public const int mtrl_navigation_item_horizontal_padding = 2131100690;
            
            // aapt resource value: 0x7f060413
            public const int mtrl_navigation_item_icon_padding = 2131100691;
            
            // aapt resource value: 0x7f060414
            public const int mtrl_snackbar_background_corner_radius = 2131100692;
            
            // aapt resource value: 0x7f060415
            public const int mtrl_snackbar_margin = 2131100693;
            
            // aapt resource value: 0x7f060416
            public const int mtrl_textinput_box_bottom_offset = 2131100694;
            
            // aapt resource value: 0x7f060417
            public const int mtrl_textinput_box_corner_radius_medium = 2131100695;
            
            // aapt resource value: 0x7f060418
            public const int mtrl_textinput_box_corner_radius_small = 2131100696;
            
            // aapt resource value: 0x7f060419
            public const int mtrl_textinput_box_label_cutout_padding = 2131100697;
            
            // aapt resource value: 0x7f06041a
            public const int mtrl_textinput_box_padding_end = 2131100698;
            
            // aapt resource value: 0x7f06041b
            public const int mtrl_textinput_box_stroke_width_default = 2131100699;
            
            // aapt resource value: 0x7f06041c
            public const int mtrl_textinput_box_stroke_width_focused = 2131100700;
            
            // aapt resource value: 0x7f06041d
            public const int mtrl_textinput_outline_box_expanded_padding = 2131100701;
            
            // aapt resource value: 0x7f06041e
            public const int mtrl_toolbar_default_height = 2131100702;
            
            // aapt resource value: 0x7f060064
            public const int NactW_list_activityworksheet_ACTWbtnCorrect_height = 2131099748;
            
            // aapt resource value: 0x7f060065
            public const int NactW_list_activityworksheet_ACTWbtnCorrect_width_ = 2131099749;
            
            // aapt resource value: 0x7f060066
            public const int NactW_list_activityworksheet_ACTWbtnNoResponse_marginLR = 2131099750;
            
            // aapt resource value: 0x7f060069
            public const int NactW_list_activityworksheet_height = 2131099753;
            
            // aapt resource value: 0x7f060068
            public const int NactW_list_activityworksheet_IMGbtnpopup_width_height = 2131099752;
            
            // aapt resource value: 0x7f060067
            public const int NactW_list_activityworksheet_IMGbtnUp_down_width = 2131099751;
            
            // aapt resource value: 0x7f06006a
            public const int NactW_list_activityworksheet_view_marginL = 2131099754;
            
            // aapt resource value: 0x7f06006d
            public const int NactW_popup_worksheetnotes_img_height = 2131099757;
            
            // aapt resource value: 0x7f06006c
            public const int NactW_popup_worksheetnotes_NoteTextView_height = 2131099756;
            
            // aapt resource value: 0x7f06006b
            public const int NactW_popup_worksheet_lin_width = 2131099755;
            
            // aapt resource value: 0x7f060058
            public const int NAct_activity_ActimgSelect_width_height = 2131099736;
            
            // aapt resource value: 0x7f060059
            public const int NAct_activity_imgSummary_width_height = 2131099737;
            
            // aapt resource value: 0x7f06005a
            public const int NAct_activity_margin = 2131099738;
            
            // aapt resource value: 0x7f06005c
            public const int NAct_btnhistory_width = 2131099740;
            
            // aapt resource value: 0x7f06005b
            public const int NAct_btn_height = 2131099739;
            
            // aapt resource value: 0x7f06005d
            public const int NAct_control_height = 2131099741;
            
            // aapt resource value: 0x7f06005e
            public const int NAct_header_height = 2131099742;
            
            // aapt resource value: 0x7f06005f
            public const int NAct_lessons_img_height_width = 2131099743;
            
            // aapt resource value: 0x7f060060
            public const int NAct_lessons_padding = 2131099744;
            
            // aapt resource value: 0x7f060061
            public const int NAct_lessons_txtLessonName_margin = 2131099745;
            
            // aapt resource value: 0x7f06004f
            public const int NAct_Location_header_height = 2131099727;
            
            // aapt resource value: 0x7f060050
            public const int NAct_Location_margin_large = 2131099728;
            
            // aapt resource value: 0x7f060051
            public const int NAct_Location_margin_small = 2131099729;
            
            // aapt resource value: 0x7f060062
            public const int NAct_margin = 2131099746;
            
            // aapt resource value: 0x7f060063
            public const int NAct_margin_small = 2131099747;
            
            // aapt resource value: 0x7f060052
            public const int NAct_Review_down_marginTop = 2131099730;
            
            // aapt resource value: 0x7f060053
            public const int NAct_Review_height = 2131099731;
            
            // aapt resource value: 0x7f060054
            public const int NAct_Review_tick_height = 2131099732;
            
            // aapt resource value: 0x7f060055
            public const int NAct_Review_tick_width = 2131099733;
            
            // aapt resource value: 0x7f060056
            public const int NAct_Review_up_down_height = 2131099734;
            
            // aapt resource value: 0x7f060057
            public const int NAct_Review_up_down_width = 2131099735;
            
            // aapt resource value: 0x7f060070
            public const int Note_edit_height = 2131099760;
            
            // aapt resource value: 0x7f060071
            public const int Note_height = 2131099761;
            
            // aapt resource value: 0x7f060072
            public const int Note_imgProgress_height = 2131099762;
            
            // aapt resource value: 0x7f060073
            public const int Note_imgProgress_width = 2131099763;
            
            // aapt resource value: 0x7f060074
            public const int Note_linear_marginTop = 2131099764;
            
            // aapt resource value: 0x7f060075
            public const int Note_linear_padding = 2131099765;
            
            // aapt resource value: 0x7f060076
            public const int Note_list_marginBottom = 2131099766;
            
            // aapt resource value: 0x7f060077
            public const int Note_listnotes_marginLeft = 2131099767;
            
            // aapt resource value: 0x7f060078
            public const int Note_listnotes_marginRight = 2131099768;
            
            // aapt resource value: 0x7f060079
            public const int Note_listnotes_marginTop = 2131099769;
            
            // aapt resource value: 0x7f06007a
            public const int Note_markasread_height = 2131099770;
            
            // aapt resource value: 0x7f06007b
            public const int Note_markasread_width = 2131099771;
            
            // aapt resource value: 0x7f06007c
            public const int Note_noteedit_height = 2131099772;
            
            // aapt resource value: 0x7f06006e
            public const int Note_Toggle_height = 2131099758;
            
            // aapt resource value: 0x7f06006f
            public const int Note_Toggle_width = 2131099759;
            
            // aapt resource value: 0x7f06007d
            public const int Note_top_panel_height = 2131099773;
            
            // aapt resource value: 0x7f06007e
            public const int Note_txt_CorrspondBody__height = 2131099774;
            
            // aapt resource value: 0x7f06041f
            public const int notification_action_icon_size = 2131100703;
            
            // aapt resource value: 0x7f060420
            public const int notification_action_text_size = 2131100704;
            
            // aapt resource value: 0x7f060421
            public const int notification_big_circle_margin = 2131100705;
            
            // aapt resource value: 0x7f060422
            public const int notification_content_margin_start = 2131100706;
            
            // aapt resource value: 0x7f060423
            public const int notification_large_icon_height = 2131100707;
            
            // aapt resource value: 0x7f060424
            public const int notification_large_icon_width = 2131100708;
            
            // aapt resource value: 0x7f060425
            public const int notification_main_column_padding_top = 2131100709;
            
            // aapt resource value: 0x7f060426
            public const int notification_media_narrow_margin = 2131100710;
            
            // aapt resource value: 0x7f060427
            public const int notification_right_icon_size = 2131100711;
            
            // aapt resource value: 0x7f060428
            public const int notification_right_side_padding_top = 2131100712;
            
            // aapt resource value: 0x7f060429
            public const int notification_small_icon_background_padding = 2131100713;
            
            // aapt resource value: 0x7f06042a
            public const int notification_small_icon_size_as_large = 2131100714;
            
            // aapt resource value: 0x7f06042b
            public const int notification_subtext_size = 2131100715;
            
            // aapt resource value: 0x7f06042c
            public const int notification_top_pad = 2131100716;
            
            // aapt resource value: 0x7f06042d
            public const int notification_top_pad_large_text = 2131100717;
            
            // aapt resource value: 0x7f060434
            public const int popexemp_edit_height = 2131100724;
            
            // aapt resource value: 0x7f060435
            public const int popexemp_txt_height = 2131100725;
            
            // aapt resource value: 0x7f06042e
            public const int popExp_lin_toppadding = 2131100718;
            
            // aapt resource value: 0x7f06042f
            public const int popExp_margintop = 2131100719;
            
            // aapt resource value: 0x7f060430
            public const int popExp_txtBehaviorNote_height = 2131100720;
            
            // aapt resource value: 0x7f060431
            public const int popExp_txt_height = 2131100721;
            
            // aapt resource value: 0x7f060436
            public const int popgen_img_height_width = 2131100726;
            
            // aapt resource value: 0x7f060437
            public const int pophmmenu_img_height = 2131100727;
            
            // aapt resource value: 0x7f060438
            public const int pophmmenu_img_width = 2131100728;
            
            // aapt resource value: 0x7f060439
            public const int poptimepan_img_height_width = 2131100729;
            
            // aapt resource value: 0x7f06043a
            public const int poptimepan_lin_height = 2131100730;
            
            // aapt resource value: 0x7f060432
            public const int popUnpostedData_height = 2131100722;
            
            // aapt resource value: 0x7f060433
            public const int popUnpostedData_width = 2131100723;
            
            // aapt resource value: 0x7f06043b
            public const int popup_header_height = 2131100731;
            
            // aapt resource value: 0x7f06007f
            public const int PopupActivityExemplar_height = 2131099775;
            
            // aapt resource value: 0x7f060080
            public const int PopupActivityExemplar_width = 2131099776;
            
            // aapt resource value: 0x7f060081
            public const int PopupAdjustTime_height = 2131099777;
            
            // aapt resource value: 0x7f060082
            public const int PopupAdjustTime_width = 2131099778;
            
            // aapt resource value: 0x7f060099
            public const int PopupbehaviorBIP_height = 2131099801;
            
            // aapt resource value: 0x7f06009a
            public const int PopupbehaviorBIP_width = 2131099802;
            
            // aapt resource value: 0x7f060083
            public const int PopupBehaviourCategory_height_width = 2131099779;
            
            // aapt resource value: 0x7f060084
            public const int PopupBehaviourNotes_height_width = 2131099780;
            
            // aapt resource value: 0x7f060085
            public const int PopupCorrospondanceNotes_height = 2131099781;
            
            // aapt resource value: 0x7f060086
            public const int PopupCorrospondanceNotes_height_width = 2131099782;
            
            // aapt resource value: 0x7f060087
            public const int PopupDrawerMenuList_height = 2131099783;
            
            // aapt resource value: 0x7f060088
            public const int PopupDrawerMenuList_width = 2131099784;
            
            // aapt resource value: 0x7f060089
            public const int PopupExemplarInfo_height = 2131099785;
            
            // aapt resource value: 0x7f06008a
            public const int PopupExemplarInfo_width = 2131099786;
            
            // aapt resource value: 0x7f06008b
            public const int PopupExemplar_height_width = 2131099787;
            
            // aapt resource value: 0x7f06008c
            public const int PopupGeneralizeAcross_height = 2131099788;
            
            // aapt resource value: 0x7f06008d
            public const int PopupGeneralizeAcross_width = 2131099789;
            
            // aapt resource value: 0x7f06008e
            public const int PopupHomeMenulist_height = 2131099790;
            
            // aapt resource value: 0x7f06008f
            public const int PopupHomeMenulist_width = 2131099791;
            
            // aapt resource value: 0x7f06009b
            public const int Popupmaintenance_height = 2131099803;
            
            // aapt resource value: 0x7f06009c
            public const int Popupmaintenance_width = 2131099804;
            
            // aapt resource value: 0x7f060091
            public const int PopupNetActivityWorksheet1_height = 2131099793;
            
            // aapt resource value: 0x7f060092
            public const int PopupNetActivityWorksheet1_width = 2131099794;
            
            // aapt resource value: 0x7f060093
            public const int PopupNetActivityWorksheetNotes_height = 2131099795;
            
            // aapt resource value: 0x7f060094
            public const int PopupNetActivityWorksheetNotes_width = 2131099796;
            
            // aapt resource value: 0x7f060095
            public const int PopupNetActivityWorksheet_height = 2131099797;
            
            // aapt resource value: 0x7f060096
            public const int PopupNetActivityWorksheet_width = 2131099798;
            
            // aapt resource value: 0x7f060090
            public const int PopupNetActReviewExc_height = 2131099792;
            
            // aapt resource value: 0x7f060097
            public const int PopupTadInfo_height = 2131099799;
            
            // aapt resource value: 0x7f060098
            public const int PopupTadInfo_width = 2131099800;
            
            // aapt resource value: 0x7f06009d
            public const int Prompt_width = 2131099805;
            
            // aapt resource value: 0x7f06009f
            public const int Signature_btn_Height = 2131099807;
            
            // aapt resource value: 0x7f0600a0
            public const int Signature_btn_next_height = 2131099808;
            
            // aapt resource value: 0x7f0600a1
            public const int Signature_btn_next_width = 2131099809;
            
            // aapt resource value: 0x7f0600a2
            public const int Signature_chkbox_Height = 2131099810;
            
            // aapt resource value: 0x7f0600a3
            public const int Signature_lin_Height = 2131099811;
            
            // aapt resource value: 0x7f0600a4
            public const int Signature_lin_sigpad_height = 2131099812;
            
            // aapt resource value: 0x7f06009e
            public const int Signature_SignaturePad_Height = 2131099806;
            
            // aapt resource value: 0x7f0600a5
            public const int Signature_spin_height = 2131099813;
            
            // aapt resource value: 0x7f0600a7
            public const int Signature_txt_app_width = 2131099815;
            
            // aapt resource value: 0x7f0600a6
            public const int Signature_txt_Elapsed_width = 2131099814;
            
            // aapt resource value: 0x7f0600a8
            public const int Signature_txt_width = 2131099816;
            
            // aapt resource value: 0x7f06043c
            public const int spin_height = 2131100732;
            
            // aapt resource value: 0x7f06043d
            public const int subtitle_corner_radius = 2131100733;
            
            // aapt resource value: 0x7f06043e
            public const int subtitle_outline_width = 2131100734;
            
            // aapt resource value: 0x7f06043f
            public const int subtitle_shadow_offset = 2131100735;
            
            // aapt resource value: 0x7f060440
            public const int subtitle_shadow_radius = 2131100736;
            
            // aapt resource value: 0x7f060441
            public const int tadinfo_height = 2131100737;
            
            // aapt resource value: 0x7f060442
            public const int tadinfo_padding = 2131100738;
            
            // aapt resource value: 0x7f0600a9
            public const int TadSections_height = 2131099817;
            
            // aapt resource value: 0x7f0600aa
            public const int TadSections_width = 2131099818;
            
            // aapt resource value: 0x7f060443
            public const int tooltip_corner_radius = 2131100739;
            
            // aapt resource value: 0x7f060444
            public const int tooltip_horizontal_padding = 2131100740;
            
            // aapt resource value: 0x7f060445
            public const int tooltip_margin = 2131100741;
            
            // aapt resource value: 0x7f060446
            public const int tooltip_precise_anchor_extra_offset = 2131100742;
            
            // aapt resource value: 0x7f060447
            public const int tooltip_precise_anchor_threshold = 2131100743;
            
            // aapt resource value: 0x7f060448
            public const int tooltip_vertical_padding = 2131100744;
            
            // aapt resource value: 0x7f060449
            public const int tooltip_y_offset_non_touch = 2131100745;
            
            // aapt resource value: 0x7f06044a
            public const int tooltip_y_offset_touch = 2131100746;
            
            // aapt resource value: 0x7f0600ab
            public const int TrialLocation_height_width = 2131099819;
            
            // aapt resource value: 0x7f0600ac
            public const int Unposted_badge_height_width = 2131099820;
            
            // aapt resource value: 0x7f0600ad
            public const int Unposted_padding = 2131099821;
            
            // aapt resource value: 0x7f06044d
            public const int worksheet_arrow_left_height_width = 2131100749;
            
            // aapt resource value: 0x7f06044e
            public const int worksheet_btnStop_height = 2131100750;
            
            // aapt resource value: 0x7f06044b
            public const int worksheet_ExwRelChangeActivity_height = 2131100747;
            
            // aapt resource value: 0x7f06044f
            public const int worksheet_lin_height = 2131100751;
            
            // aapt resource value: 0x7f060450
            public const int worksheet_margin = 2131100752;
            
            // aapt resource value: 0x7f06044c
            public const int worksheet_NETWlblTrialNumber_margin_left = 2131100748;
            
            // aapt resource value: 0x7f060451
            public const int worksheet_undo_button_width = 2131100753;
            
            // aapt resource value: 0x7f060452
            public const int worksheet_undo_panel_height = 2131100754;
            
            // aapt resource value: 0x7f060453
            public const int worksheet_undo_panel_margin_right = 2131100755;
            
            // aapt resource value: 0x7f0600ae
            public const int _100sdp = 2131099822;
            
            // aapt resource value: 0x7f0600af
            public const int _101sdp = 2131099823;
            
            // aapt resource value: 0x7f0600b0
            public const int _102sdp = 2131099824;
            
            // aapt resource value: 0x7f0600b1
            public const int _103sdp = 2131099825;
            
            // aapt resource value: 0x7f0600b2
            public const int _104sdp = 2131099826;
            
            // aapt resource value: 0x7f0600b3
            public const int _105sdp = 2131099827;
            
            // aapt resource value: 0x7f0600b4
            public const int _106sdp = 2131099828;
            
            // aapt resource value: 0x7f0600b5
            public const int _107sdp = 2131099829;
            
            // aapt resource value: 0x7f0600b6
            public const int _108sdp = 2131099830;
            
            // aapt resource value: 0x7f0600b7
            public const int _109sdp = 2131099831;
            
            // aapt resource value: 0x7f0600b8
            public const int _10sdp = 2131099832;
            
            // aapt resource value: 0x7f0600b9
            public const int _110sdp = 2131099833;
            
            // aapt resource value: 0x7f0600ba
            public const int _111sdp = 2131099834;
            
            // aapt resource value: 0x7f0600bb
            public const int _112sdp = 2131099835;
            
            // aapt resource value: 0x7f0600bc
            public const int _113sdp = 2131099836;
            
            // aapt resource value: 0x7f0600bd
            public const int _114sdp = 2131099837;
            
            // aapt resource value: 0x7f0600be
            public const int _115sdp = 2131099838;
            
            // aapt resource value: 0x7f0600bf
            public const int _116sdp = 2131099839;
            
            // aapt resource value: 0x7f0600c0
            public const int _117sdp = 2131099840;
            
            // aapt resource value: 0x7f0600c1
            public const int _118sdp = 2131099841;
            
            // aapt resource value: 0x7f0600c2
            public const int _119sdp = 2131099842;
            
            // aapt resource value: 0x7f0600c3
            public const int _11sdp = 2131099843;
            
            // aapt resource value: 0x7f0600c4
            public const int _120sdp = 2131099844;
            
            // aapt resource value: 0x7f0600c5
            public const int _121sdp = 2131099845;
            
            // aapt resource value: 0x7f0600c6
            public const int _122sdp = 2131099846;
            
            // aapt resource value: 0x7f0600c7
            public const int _123sdp = 2131099847;
            
            // aapt resource value: 0x7f0600c8
            public const int _124sdp = 2131099848;
            
            // aapt resource value: 0x7f0600c9
            public const int _125sdp = 2131099849;
            
            // aapt resource value: 0x7f0600ca
            public const int _126sdp = 2131099850;
            
            // aapt resource value: 0x7f0600cb
            public const int _127sdp = 2131099851;
            
            // aapt resource value: 0x7f0600cc
            public const int _128sdp = 2131099852;
            
            // aapt resource value: 0x7f0600cd
            public const int _129sdp = 2131099853;
            
            // aapt resource value: 0x7f0600ce
            public const int _12sdp = 2131099854;
            
            // aapt resource value: 0x7f0600cf
            public const int _130sdp = 2131099855;
            
            // aapt resource value: 0x7f0600d0
            public const int _131sdp = 2131099856;
            
            // aapt resource value: 0x7f0600d1
            public const int _132sdp = 2131099857;
            
            // aapt resource value: 0x7f0600d2
            public const int _133sdp = 2131099858;
            
            // aapt resource value: 0x7f0600d3
            public const int _134sdp = 2131099859;
            
            // aapt resource value: 0x7f0600d4
            public const int _135sdp = 2131099860;
            
            // aapt resource value: 0x7f0600d5
            public const int _136sdp = 2131099861;
            
            // aapt resource value: 0x7f0600d6
            public const int _137sdp = 2131099862;
            
            // aapt resource value: 0x7f0600d7
            public const int _138sdp = 2131099863;
            
            // aapt resource value: 0x7f0600d8
            public const int _139sdp = 2131099864;
            
            // aapt resource value: 0x7f0600d9
            public const int _13sdp = 2131099865;
            
            // aapt resource value: 0x7f0600da
            public const int _140sdp = 2131099866;
            
            // aapt resource value: 0x7f0600db
            public const int _141sdp = 2131099867;
            
            // aapt resource value: 0x7f0600dc
            public const int _142sdp = 2131099868;
            
            // aapt resource value: 0x7f0600dd
            public const int _143sdp = 2131099869;
            
            // aapt resource value: 0x7f0600de
            public const int _144sdp = 2131099870;
            
            // aapt resource value: 0x7f0600df
            public const int _145sdp = 2131099871;
            
            // aapt resource value: 0x7f0600e0
            public const int _146sdp = 2131099872;
            
            // aapt resource value: 0x7f0600e1
            public const int _147sdp = 2131099873;
            
            // aapt resource value: 0x7f0600e2
            public const int _148sdp = 2131099874;
            
            // aapt resource value: 0x7f0600e3
            public const int _149sdp = 2131099875;
            
            // aapt resource value: 0x7f0600e4
            public const int _14sdp = 2131099876;
            
            // aapt resource value: 0x7f0600e5
            public const int _150sdp = 2131099877;
            
            // aapt resource value: 0x7f0600e6
            public const int _151sdp = 2131099878;
            
            // aapt resource value: 0x7f0600e7
            public const int _152sdp = 2131099879;
            
            // aapt resource value: 0x7f0600e8
            public const int _153sdp = 2131099880;
            
            // aapt resource value: 0x7f0600e9
            public const int _154sdp = 2131099881;
            
            // aapt resource value: 0x7f0600ea
            public const int _155sdp = 2131099882;
            
            // aapt resource value: 0x7f0600eb
            public const int _156sdp = 2131099883;
            
            // aapt resource value: 0x7f0600ec
            public const int _157sdp = 2131099884;
            
            // aapt resource value: 0x7f0600ed
            public const int _158sdp = 2131099885;
            
            // aapt resource value: 0x7f0600ee
            public const int _159sdp = 2131099886;
            
            // aapt resource value: 0x7f0600ef
            public const int _15sdp = 2131099887;
            
            // aapt resource value: 0x7f0600f0
            public const int _160sdp = 2131099888;
            
            // aapt resource value: 0x7f0600f1
            public const int _161sdp = 2131099889;
            
            // aapt resource value: 0x7f0600f2
            public const int _162sdp = 2131099890;
            
            // aapt resource value: 0x7f0600f3
            public const int _163sdp = 2131099891;
            
            // aapt resource value: 0x7f0600f4
            public const int _164sdp = 2131099892;
            
            // aapt resource value: 0x7f0600f5
            public const int _165sdp = 2131099893;
            
            // aapt resource value: 0x7f0600f6
            public const int _166sdp = 2131099894;
            
            // aapt resource value: 0x7f0600f7
            public const int _167sdp = 2131099895;
            
            // aapt resource value: 0x7f0600f8
            public const int _168sdp = 2131099896;
            
            // aapt resource value: 0x7f0600f9
            public const int _169sdp = 2131099897;
            
            // aapt resource value: 0x7f0600fa
            public const int _16sdp = 2131099898;
            
            // aapt resource value: 0x7f0600fb
            public const int _170sdp = 2131099899;
            
            // aapt resource value: 0x7f0600fc
            public const int _171sdp = 2131099900;
            
            // aapt resource value: 0x7f0600fd
            public const int _172sdp = 2131099901;
            
            // aapt resource value: 0x7f0600fe
            public const int _173sdp = 2131099902;
            
            // aapt resource value: 0x7f0600ff
            public const int _174sdp = 2131099903;
            
            // aapt resource value: 0x7f060100
            public const int _175sdp = 2131099904;
            
            // aapt resource value: 0x7f060101
            public const int _176sdp = 2131099905;
            
            // aapt resource value: 0x7f060102
            public const int _177sdp = 2131099906;
            
            // aapt resource value: 0x7f060103
            public const int _178sdp = 2131099907;
            
            // aapt resource value: 0x7f060104
            public const int _179sdp = 2131099908;
            
            // aapt resource value: 0x7f060105
            public const int _17sdp = 2131099909;
            
            // aapt resource value: 0x7f060106
            public const int _180sdp = 2131099910;
            
            // aapt resource value: 0x7f060107
            public const int _181sdp = 2131099911;
            
            // aapt resource value: 0x7f060108
            public const int _182sdp = 2131099912;
            
            // aapt resource value: 0x7f060109
            public const int _183sdp = 2131099913;
            
            // aapt resource value: 0x7f06010a
            public const int _184sdp = 2131099914;
            
            // aapt resource value: 0x7f06010b
            public const int _185sdp = 2131099915;
            
            // aapt resource value: 0x7f06010c
            public const int _186sdp = 2131099916;
            
            // aapt resource value: 0x7f06010d
            public const int _187sdp = 2131099917;
            
            // aapt resource value: 0x7f06010e
            public const int _188sdp = 2131099918;
            
            // aapt resource value: 0x7f06010f
            public const int _189sdp = 2131099919;
            
            // aapt resource value: 0x7f060110
            public const int _18sdp = 2131099920;
            
            // aapt resource value: 0x7f060111
            public const int _190sdp = 2131099921;
            
            // aapt resource value: 0x7f060112
            public const int _191sdp = 2131099922;
            
            // aapt resource value: 0x7f060113
            public const int _192sdp = 2131099923;
            
            // aapt resource value: 0x7f060114
            public const int _193sdp = 2131099924;
            
            // aapt resource value: 0x7f060115
            public const int _194sdp = 2131099925;
            
            // aapt resource value: 0x7f060116
            public const int _195sdp = 2131099926;
            
            // aapt resource value: 0x7f060117
            public const int _196sdp = 2131099927;
            
            // aapt resource value: 0x7f060118
            public const int _197sdp = 2131099928;
            
            // aapt resource value: 0x7f060119
            public const int _198sdp = 2131099929;
            
            // aapt resource value: 0x7f06011a
            public const int _199sdp = 2131099930;
            
            // aapt resource value: 0x7f06011b
            public const int _19sdp = 2131099931;
            
            // aapt resource value: 0x7f06011c
            public const int _1sdp = 2131099932;
            
            // aapt resource value: 0x7f06011d
            public const int _200sdp = 2131099933;
            
            // aapt resource value: 0x7f06011e
            public const int _201sdp = 2131099934;
            
            // aapt resource value: 0x7f06011f
            public const int _202sdp = 2131099935;
            
            // aapt resource value: 0x7f060120
            public const int _203sdp = 2131099936;
            
            // aapt resource value: 0x7f060121
            public const int _204sdp = 2131099937;
            
            // aapt resource value: 0x7f060122
            public const int _205sdp = 2131099938;
            
            // aapt resource value: 0x7f060123
            public const int _206sdp = 2131099939;
            
            // aapt resource value: 0x7f060124
            public const int _207sdp = 2131099940;
            
            // aapt resource value: 0x7f060125
            public const int _208sdp = 2131099941;
            
            // aapt resource value: 0x7f060126
            public const int _209sdp = 2131099942;
            
            // aapt resource value: 0x7f060127
            public const int _20sdp = 2131099943;
            
            // aapt resource value: 0x7f060128
            public const int _210sdp = 2131099944;
            
            // aapt resource value: 0x7f060129
            public const int _211sdp = 2131099945;
            
            // aapt resource value: 0x7f06012a
            public const int _212sdp = 2131099946;
            
            // aapt resource value: 0x7f06012b
            public const int _213sdp = 2131099947;
            
            // aapt resource value: 0x7f06012c
            public const int _214sdp = 2131099948;
            
            // aapt resource value: 0x7f06012d
            public const int _215sdp = 2131099949;
            
            // aapt resource value: 0x7f06012e
            public const int _216sdp = 2131099950;
            
            // aapt resource value: 0x7f06012f
            public const int _217sdp = 2131099951;
            
            // aapt resource value: 0x7f060130
            public const int _218sdp = 2131099952;
            
            // aapt resource value: 0x7f060131
            public const int _219sdp = 2131099953;
            
            // aapt resource value: 0x7f060132
            public const int _21sdp = 2131099954;
            
            // aapt resource value: 0x7f060133
            public const int _220sdp = 2131099955;
            
            // aapt resource value: 0x7f060134
            public const int _221sdp = 2131099956;
            
            // aapt resource value: 0x7f060135
            public const int _222sdp = 2131099957;
            
            // aapt resource value: 0x7f060136
            public const int _223sdp = 2131099958;
            
            // aapt resource value: 0x7f060137
            public const int _224sdp = 2131099959;
            
            // aapt resource value: 0x7f060138
            public const int _225sdp = 2131099960;
            
            // aapt resource value: 0x7f060139
            public const int _226sdp = 2131099961;
            
            // aapt resource value: 0x7f06013a
            public const int _227sdp = 2131099962;
            
            // aapt resource value: 0x7f06013b
            public const int _228sdp = 2131099963;
            
            // aapt resource value: 0x7f06013c
            public const int _229sdp = 2131099964;
            
            // aapt resource value: 0x7f06013d
            public const int _22sdp = 2131099965;
            
            // aapt resource value: 0x7f06013e
            public const int _230sdp = 2131099966;
            
            // aapt resource value: 0x7f06013f
            public const int _231sdp = 2131099967;
            
            // aapt resource value: 0x7f060140
            public const int _232sdp = 2131099968;
            
            // aapt resource value: 0x7f060141
            public const int _233sdp = 2131099969;
            
            // aapt resource value: 0x7f060142
            public const int _234sdp = 2131099970;
            
            // aapt resource value: 0x7f060143
            public const int _235sdp = 2131099971;
            
            // aapt resource value: 0x7f060144
            public const int _236sdp = 2131099972;
            
            // aapt resource value: 0x7f060145
            public const int _237sdp = 2131099973;
            
            // aapt resource value: 0x7f060146
            public const int _238sdp = 2131099974;
            
            // aapt resource value: 0x7f060147
            public const int _239sdp = 2131099975;
            
            // aapt resource value: 0x7f060148
            public const int _23sdp = 2131099976;
            
            // aapt resource value: 0x7f060149
            public const int _240sdp = 2131099977;
            
            // aapt resource value: 0x7f06014a
            public const int _241sdp = 2131099978;
            
            // aapt resource value: 0x7f06014b
            public const int _242sdp = 2131099979;
            
            // aapt resource value: 0x7f06014c
            public const int _243sdp = 2131099980;
            
            // aapt resource value: 0x7f06014d
            public const int _244sdp = 2131099981;
            
            // aapt resource value: 0x7f06014e
            public const int _245sdp = 2131099982;
            
            // aapt resource value: 0x7f06014f
            public const int _246sdp = 2131099983;
            
            // aapt resource value: 0x7f060150
            public const int _247sdp = 2131099984;
            
            // aapt resource value: 0x7f060151
            public const int _248sdp = 2131099985;
            
            // aapt resource value: 0x7f060152
            public const int _249sdp = 2131099986;
            
            // aapt resource value: 0x7f060153
            public const int _24sdp = 2131099987;
            
            // aapt resource value: 0x7f060154
            public const int _250sdp = 2131099988;
            
            // aapt resource value: 0x7f060155
            public const int _251sdp = 2131099989;
            
            // aapt resource value: 0x7f060156
            public const int _252sdp = 2131099990;
            
            // aapt resource value: 0x7f060157
            public const int _253sdp = 2131099991;
            
            // aapt resource value: 0x7f060158
            public const int _254sdp = 2131099992;
            
            // aapt resource value: 0x7f060159
            public const int _255sdp = 2131099993;
            
            // aapt resource value: 0x7f06015a
            public const int _256sdp = 2131099994;
            
            // aapt resource value: 0x7f06015b
            public const int _257sdp = 2131099995;
            
            // aapt resource value: 0x7f06015c
            public const int _258sdp = 2131099996;
            
            // aapt resource value: 0x7f06015d
            public const int _259sdp = 2131099997;
            
            // aapt resource value: 0x7f06015e
            public const int _25sdp = 2131099998;
            
            // aapt resource value: 0x7f06015f
            public const int _260sdp = 2131099999;
            
            // aapt resource value: 0x7f060160
            public const int _261sdp = 2131100000;
            
            // aapt resource value: 0x7f060161
            public const int _262sdp = 2131100001;
            
            // aapt resource value: 0x7f060162
            public const int _263sdp = 2131100002;
            
            // aapt resource value: 0x7f060163
            public const int _264sdp = 2131100003;
            
            // aapt resource value: 0x7f060164
            public const int _265sdp = 2131100004;
            
            // aapt resource value: 0x7f060165
            public const int _266sdp = 2131100005;
            
            // aapt resource value: 0x7f060166
            public const int _267sdp = 2131100006;
            
            // aapt resource value: 0x7f060167
            public const int _268sdp = 2131100007;
            
            // aapt resource value: 0x7f060168
            public const int _269sdp = 2131100008;
            
            // aapt resource value: 0x7f060169
            public const int _26sdp = 2131100009;
            
            // aapt resource value: 0x7f06016a
            public const int _270sdp = 2131100010;
            
            // aapt resource value: 0x7f06016b
            public const int _271sdp = 2131100011;
            
            // aapt resource value: 0x7f06016c
            public const int _272sdp = 2131100012;
            
            // aapt resource value: 0x7f06016d
            public const int _273sdp = 2131100013;
            
            // aapt resource value: 0x7f06016e
            public const int _274sdp = 2131100014;
            
            // aapt resource value: 0x7f06016f
            public const int _275sdp = 2131100015;
            
            // aapt resource value: 0x7f060170
            public const int _276sdp = 2131100016;
            
            // aapt resource value: 0x7f060171
            public const int _277sdp = 2131100017;
            
            // aapt resource value: 0x7f060172
            public const int _278sdp = 2131100018;
            
            // aapt resource value: 0x7f060173
            public const int _279sdp = 2131100019;
            
            // aapt resource value: 0x7f060174
            public const int _27sdp = 2131100020;
            
            // aapt resource value: 0x7f060175
            public const int _280sdp = 2131100021;
            
            // aapt resource value: 0x7f060176
            public const int _281sdp = 2131100022;
            
            // aapt resource value: 0x7f060177
            public const int _282sdp = 2131100023;
            
            // aapt resource value: 0x7f060178
            public const int _283sdp = 2131100024;
            
            // aapt resource value: 0x7f060179
            public const int _284sdp = 2131100025;
            
            // aapt resource value: 0x7f06017a
            public const int _285sdp = 2131100026;
            
            // aapt resource value: 0x7f06017b
            public const int _286sdp = 2131100027;
            
            // aapt resource value: 0x7f06017c
            public const int _287sdp = 2131100028;
            
            // aapt resource value: 0x7f06017d
            public const int _288sdp = 2131100029;
            
            // aapt resource value: 0x7f06017e
            public const int _289sdp = 2131100030;
            
            // aapt resource value: 0x7f06017f
            public const int _28sdp = 2131100031;
            
            // aapt resource value: 0x7f060180
            public const int _290sdp = 2131100032;
            
            // aapt resource value: 0x7f060181
            public const int _291sdp = 2131100033;
            
            // aapt resource value: 0x7f060182
            public const int _292sdp = 2131100034;
            
            // aapt resource value: 0x7f060183
            public const int _293sdp = 2131100035;
            
            // aapt resource value: 0x7f060184
            public const int _294sdp = 2131100036;
            
            // aapt resource value: 0x7f060185
            public const int _295sdp = 2131100037;
            
            // aapt resource value: 0x7f060186
            public const int _296sdp = 2131100038;
            
            // aapt resource value: 0x7f060187
            public const int _297sdp = 2131100039;
            
            // aapt resource value: 0x7f060188
            public const int _298sdp = 2131100040;
            
            // aapt resource value: 0x7f060189
            public const int _299sdp = 2131100041;
            
            // aapt resource value: 0x7f06018a
            public const int _29sdp = 2131100042;
            
            // aapt resource value: 0x7f06018b
            public const int _2sdp = 2131100043;
            
            // aapt resource value: 0x7f06018c
            public const int _300sdp = 2131100044;
            
            // aapt resource value: 0x7f06018d
            public const int _301sdp = 2131100045;
            
            // aapt resource value: 0x7f06018e
            public const int _302sdp = 2131100046;
            
            // aapt resource value: 0x7f06018f
            public const int _303sdp = 2131100047;
            
            // aapt resource value: 0x7f060190
            public const int _304sdp = 2131100048;
            
            // aapt resource value: 0x7f060191
            public const int _305sdp = 2131100049;
            
            // aapt resource value: 0x7f060192
            public const int _306sdp = 2131100050;
            
            // aapt resource value: 0x7f060193
            public const int _307sdp = 2131100051;
            
            // aapt resource value: 0x7f060194
            public const int _308sdp = 2131100052;
            
            // aapt resource value: 0x7f060195
            public const int _309sdp = 2131100053;
            
            // aapt resource value: 0x7f060196
            public const int _30sdp = 2131100054;
            
            // aapt resource value: 0x7f060197
            public const int _310sdp = 2131100055;
            
            // aapt resource value: 0x7f060198
            public const int _311sdp = 2131100056;
            
            // aapt resource value: 0x7f060199
            public const int _312sdp = 2131100057;
            
            // aapt resource value: 0x7f06019a
            public const int _313sdp = 2131100058;
            
            // aapt resource value: 0x7f06019b
            public const int _314sdp = 2131100059;
            
            // aapt resource value: 0x7f06019c
            public const int _315sdp = 2131100060;
            
            // aapt resource value: 0x7f06019d
            public const int _316sdp = 2131100061;
            
            // aapt resource value: 0x7f06019e
            public const int _317sdp = 2131100062;
            
            // aapt resource value: 0x7f06019f
            public const int _318sdp = 2131100063;
            
            // aapt resource value: 0x7f0601a0
            public const int _319sdp = 2131100064;
            
            // aapt resource value: 0x7f0601a1
            public const int _31sdp = 2131100065;
            
            // aapt resource value: 0x7f0601a2
            public const int _320sdp = 2131100066;
            
            // aapt resource value: 0x7f0601a3
            public const int _321sdp = 2131100067;
            
            // aapt resource value: 0x7f0601a4
            public const int _322sdp = 2131100068;
            
            // aapt resource value: 0x7f0601a5
            public const int _323sdp = 2131100069;
            
            // aapt resource value: 0x7f0601a6
            public const int _324sdp = 2131100070;
            
            // aapt resource value: 0x7f0601a7
            public const int _325sdp = 2131100071;
            
            // aapt resource value: 0x7f0601a8
            public const int _326sdp = 2131100072;
            
            // aapt resource value: 0x7f0601a9
            public const int _327sdp = 2131100073;
            
            // aapt resource value: 0x7f0601aa
            public const int _328sdp = 2131100074;
            
            // aapt resource value: 0x7f0601ab
            public const int _329sdp = 2131100075;
            
            // aapt resource value: 0x7f0601ac
            public const int _32sdp = 2131100076;
            
            // aapt resource value: 0x7f0601ad
            public const int _330sdp = 2131100077;
            
            // aapt resource value: 0x7f0601ae
            public const int _331sdp = 2131100078;
            
            // aapt resource value: 0x7f0601af
            public const int _332sdp = 2131100079;
            
            // aapt resource value: 0x7f0601b0
            public const int _333sdp = 2131100080;
            
            // aapt resource value: 0x7f0601b1
            public const int _334sdp = 2131100081;
            
            // aapt resource value: 0x7f0601b2
            public const int _335sdp = 2131100082;
            
            // aapt resource value: 0x7f0601b3
            public const int _336sdp = 2131100083;
            
            // aapt resource value: 0x7f0601b4
            public const int _337sdp = 2131100084;
            
            // aapt resource value: 0x7f0601b5
            public const int _338sdp = 2131100085;
            
            // aapt resource value: 0x7f0601b6
            public const int _339sdp = 2131100086;
            
            // aapt resource value: 0x7f0601b7
            public const int _33sdp = 2131100087;
            
            // aapt resource value: 0x7f0601b8
            public const int _340sdp = 2131100088;
            
            // aapt resource value: 0x7f0601b9
            public const int _341sdp = 2131100089;
            
            // aapt resource value: 0x7f0601ba
            public const int _342sdp = 2131100090;
            
            // aapt resource value: 0x7f0601bb
            public const int _343sdp = 2131100091;
            
            // aapt resource value: 0x7f0601bc
            public const int _344sdp = 2131100092;
            
            // aapt resource value: 0x7f0601bd
            public const int _345sdp = 2131100093;
            
            // aapt resource value: 0x7f0601be
            public const int _346sdp = 2131100094;
            
            // aapt resource value: 0x7f0601bf
            public const int _347sdp = 2131100095;
            
            // aapt resource value: 0x7f0601c0
            public const int _348sdp = 2131100096;
            
            // aapt resource value: 0x7f0601c1
            public const int _349sdp = 2131100097;
            
            // aapt resource value: 0x7f0601c2
            public const int _34sdp = 2131100098;
            
            // aapt resource value: 0x7f0601c3
            public const int _350sdp = 2131100099;
            
            // aapt resource value: 0x7f0601c4
            public const int _351sdp = 2131100100;
            
            // aapt resource value: 0x7f0601c5
            public const int _352sdp = 2131100101;
            
            // aapt resource value: 0x7f0601c6
            public const int _353sdp = 2131100102;
            
            // aapt resource value: 0x7f0601c7
            public const int _354sdp = 2131100103;
            
            // aapt resource value: 0x7f0601c8
            public const int _355sdp = 2131100104;
            
            // aapt resource value: 0x7f0601c9
            public const int _356sdp = 2131100105;
            
            // aapt resource value: 0x7f0601ca
            public const int _357sdp = 2131100106;
            
            // aapt resource value: 0x7f0601cb
            public const int _358sdp = 2131100107;
            
            // aapt resource value: 0x7f0601cc
            public const int _359sdp = 2131100108;
            
            // aapt resource value: 0x7f0601cd
            public const int _35sdp = 2131100109;
            
            // aapt resource value: 0x7f0601ce
            public const int _360sdp = 2131100110;
            
            // aapt resource value: 0x7f0601cf
            public const int _361sdp = 2131100111;
            
            // aapt resource value: 0x7f0601d0
            public const int _362sdp = 2131100112;
            
            // aapt resource value: 0x7f0601d1
            public const int _363sdp = 2131100113;
            
            // aapt resource value: 0x7f0601d2
            public const int _364sdp = 2131100114;
            
            // aapt resource value: 0x7f0601d3
            public const int _365sdp = 2131100115;
            
            // aapt resource value: 0x7f0601d4
            public const int _366sdp = 2131100116;
            
            // aapt resource value: 0x7f0601d5
            public const int _367sdp = 2131100117;
            
            // aapt resource value: 0x7f0601d6
            public const int _368sdp = 2131100118;
            
            // aapt resource value: 0x7f0601d7
            public const int _369sdp = 2131100119;
            
            // aapt resource value: 0x7f0601d8
            public const int _36sdp = 2131100120;
            
            // aapt resource value: 0x7f0601d9
            public const int _370sdp = 2131100121;
            
            // aapt resource value: 0x7f0601da
            public const int _371sdp = 2131100122;
            
            // aapt resource value: 0x7f0601db
            public const int _372sdp = 2131100123;
            
            // aapt resource value: 0x7f0601dc
            public const int _373sdp = 2131100124;
            
            // aapt resource value: 0x7f0601dd
            public const int _374sdp = 2131100125;
            
            // aapt resource value: 0x7f0601de
            public const int _375sdp = 2131100126;
            
            // aapt resource value: 0x7f0601df
            public const int _376sdp = 2131100127;
            
            // aapt resource value: 0x7f0601e0
            public const int _377sdp = 2131100128;
            
            // aapt resource value: 0x7f0601e1
            public const int _378sdp = 2131100129;
            
            // aapt resource value: 0x7f0601e2
            public const int _379sdp = 2131100130;
            
            // aapt resource value: 0x7f0601e3
            public const int _37sdp = 2131100131;
            
            // aapt resource value: 0x7f0601e4
            public const int _380sdp = 2131100132;
            
            // aapt resource value: 0x7f0601e5
            public const int _381sdp = 2131100133;
            
            // aapt resource value: 0x7f0601e6
            public const int _382sdp = 2131100134;
            
            // aapt resource value: 0x7f0601e7
            public const int _383sdp = 2131100135;
            
            // aapt resource value: 0x7f0601e8
            public const int _384sdp = 2131100136;
            
            // aapt resource value: 0x7f0601e9
            public const int _385sdp = 2131100137;
            
            // aapt resource value: 0x7f0601ea
            public const int _386sdp = 2131100138;
            
            // aapt resource value: 0x7f0601eb
            public const int _387sdp = 2131100139;
            
            // aapt resource value: 0x7f0601ec
            public const int _388sdp = 2131100140;
            
            // aapt resource value: 0x7f0601ed
            public const int _389sdp = 2131100141;
            
            // aapt resource value: 0x7f0601ee
            public const int _38sdp = 2131100142;
            
            // aapt resource value: 0x7f0601ef
            public const int _390sdp = 2131100143;
            
            // aapt resource value: 0x7f0601f0
            public const int _391sdp = 2131100144;
            
            // aapt resource value: 0x7f0601f1
            public const int _392sdp = 2131100145;
            
            // aapt resource value: 0x7f0601f2
            public const int _393sdp = 2131100146;
            
            // aapt resource value: 0x7f0601f3
            public const int _394sdp = 2131100147;
            
            // aapt resource value: 0x7f0601f4
            public const int _395sdp = 2131100148;
            
            // aapt resource value: 0x7f0601f5
            public const int _396sdp = 2131100149;
            
            // aapt resource value: 0x7f0601f6
            public const int _397sdp = 2131100150;
            
            // aapt resource value: 0x7f0601f7
            public const int _398sdp = 2131100151;
            
            // aapt resource value: 0x7f0601f8
            public const int _399sdp = 2131100152;
            
            // aapt resource value: 0x7f0601f9
            public const int _39sdp = 2131100153;
            
            // aapt resource value: 0x7f0601fa
            public const int _3sdp = 2131100154;
            
            // aapt resource value: 0x7f0601fb
            public const int _400sdp = 2131100155;
            
            // aapt resource value: 0x7f0601fc
            public const int _401sdp = 2131100156;
            
            // aapt resource value: 0x7f0601fd
            public const int _402sdp = 2131100157;
            
            // aapt resource value: 0x7f0601fe
            public const int _403sdp = 2131100158;
            
            // aapt resource value: 0x7f0601ff
            public const int _404sdp = 2131100159;
            
            // aapt resource value: 0x7f060200
            public const int _405sdp = 2131100160;
            
            // aapt resource value: 0x7f060201
            public const int _406sdp = 2131100161;
            
            // aapt resource value: 0x7f060202
            public const int _407sdp = 2131100162;
            
            // aapt resource value: 0x7f060203
            public const int _408sdp = 2131100163;
            
            // aapt resource value: 0x7f060204
            public const int _409sdp = 2131100164;
            
            // aapt resource value: 0x7f060205
            public const int _40sdp = 2131100165;
            
            // aapt resource value: 0x7f060206
            public const int _410sdp = 2131100166;
            
            // aapt resource value: 0x7f060207
            public const int _411sdp = 2131100167;
            
            // aapt resource value: 0x7f060208
            public const int _412sdp = 2131100168;
            
            // aapt resource value: 0x7f060209
            public const int _413sdp = 2131100169;
            
            // aapt resource value: 0x7f06020a
            public const int _414sdp = 2131100170;
            
            // aapt resource value: 0x7f06020b
            public const int _415sdp = 2131100171;
            
            // aapt resource value: 0x7f06020c
            public const int _416sdp = 2131100172;
            
            // aapt resource value: 0x7f06020d
            public const int _417sdp = 2131100173;
            
            // aapt resource value: 0x7f06020e
            public const int _418sdp = 2131100174;
            
            // aapt resource value: 0x7f06020f
            public const int _419sdp = 2131100175;
            
            // aapt resource value: 0x7f060210
            public const int _41sdp = 2131100176;
            
            // aapt resource value: 0x7f060211
            public const int _420sdp = 2131100177;
            
            // aapt resource value: 0x7f060212
            public const int _421sdp = 2131100178;
            
            // aapt resource value: 0x7f060213
            public const int _422sdp = 2131100179;
            
            // aapt resource value: 0x7f060214
            public const int _423sdp = 2131100180;
            
            // aapt resource value: 0x7f060215
            public const int _424sdp = 2131100181;
            
            // aapt resource value: 0x7f060216
            public const int _425sdp = 2131100182;
            
            // aapt resource value: 0x7f060217
            public const int _426sdp = 2131100183;
            
            // aapt resource value: 0x7f060218
            public const int _427sdp = 2131100184;
            
            // aapt resource value: 0x7f060219
            public const int _428sdp = 2131100185;
            
            // aapt resource value: 0x7f06021a
            public const int _429sdp = 2131100186;
            
            // aapt resource value: 0x7f06021b
            public const int _42sdp = 2131100187;
            
            // aapt resource value: 0x7f06021c
            public const int _430sdp = 2131100188;
            
            // aapt resource value: 0x7f06021d
            public const int _431sdp = 2131100189;
            
            // aapt resource value: 0x7f06021e
            public const int _432sdp = 2131100190;
            
            // aapt resource value: 0x7f06021f
            public const int _433sdp = 2131100191;
            
            // aapt resource value: 0x7f060220
            public const int _434sdp = 2131100192;
            
            // aapt resource value: 0x7f060221
            public const int _435sdp = 2131100193;
            
            // aapt resource value: 0x7f060222
            public const int _436sdp = 2131100194;
            
            // aapt resource value: 0x7f060223
            public const int _437sdp = 2131100195;
            
            // aapt resource value: 0x7f060224
            public const int _438sdp = 2131100196;
            
            // aapt resource value: 0x7f060225
            public const int _439sdp = 2131100197;
            
            // aapt resource value: 0x7f060226
            public const int _43sdp = 2131100198;
            
            // aapt resource value: 0x7f060227
            public const int _440sdp = 2131100199;
            
            // aapt resource value: 0x7f060228
            public const int _441sdp = 2131100200;
            
            // aapt resource value: 0x7f060229
            public const int _442sdp = 2131100201;
            
            // aapt resource value: 0x7f06022a
            public const int _443sdp = 2131100202;
            
            // aapt resource value: 0x7f06022b
            public const int _444sdp = 2131100203;
            
            // aapt resource value: 0x7f06022c
            public const int _445sdp = 2131100204;
            
            // aapt resource value: 0x7f06022d
            public const int _446sdp = 2131100205;
            
            // aapt resource value: 0x7f06022e
            public const int _447sdp = 2131100206;
            
            // aapt resource value: 0x7f06022f
            public const int _448sdp = 2131100207;
            
            // aapt resource value: 0x7f060230
            public const int _449sdp = 2131100208;
            
            // aapt resource value: 0x7f060231
            public const int _44sdp = 2131100209;
            
            // aapt resource value: 0x7f060232
            public const int _450sdp = 2131100210;
            
            // aapt resource value: 0x7f060233
            public const int _451sdp = 2131100211;
            
            // aapt resource value: 0x7f060234
            public const int _452sdp = 2131100212;
            
            // aapt resource value: 0x7f060235
            public const int _453sdp = 2131100213;
            
            // aapt resource value: 0x7f060236
            public const int _454sdp = 2131100214;
            
            // aapt resource value: 0x7f060237
            public const int _455sdp = 2131100215;
            
            // aapt resource value: 0x7f060238
            public const int _456sdp = 2131100216;
            
            // aapt resource value: 0x7f060239
            public const int _457sdp = 2131100217;
            
            // aapt resource value: 0x7f06023a
            public const int _458sdp = 2131100218;
            
            // aapt resource value: 0x7f06023b
            public const int _459sdp = 2131100219;
            
            // aapt resource value: 0x7f06023c
            public const int _45sdp = 2131100220;
            
            // aapt resource value: 0x7f06023d
            public const int _460sdp = 2131100221;
            
            // aapt resource value: 0x7f06023e
            public const int _461sdp = 2131100222;
            
            // aapt resource value: 0x7f06023f
            public const int _462sdp = 2131100223;
            
            // aapt resource value: 0x7f060240
            public const int _463sdp = 2131100224;
            
            // aapt resource value: 0x7f060241
            public const int _464sdp = 2131100225;
            
            // aapt resource value: 0x7f060242
            public const int _465sdp = 2131100226;
            
            // aapt resource value: 0x7f060243
            public const int _466sdp = 2131100227;
            
            // aapt resource value: 0x7f060244
            public const int _467sdp = 2131100228;
            
            // aapt resource value: 0x7f060245
            public const int _468sdp = 2131100229;
            
            // aapt resource value: 0x7f060246
            public const int _469sdp = 2131100230;
            
            // aapt resource value: 0x7f060247
            public const int _46sdp = 2131100231;
            
            // aapt resource value: 0x7f060248
            public const int _470sdp = 2131100232;
            
            // aapt resource value: 0x7f060249
            public const int _471sdp = 2131100233;
            
            // aapt resource value: 0x7f06024a
            public const int _472sdp = 2131100234;
            
            // aapt resource value: 0x7f06024b
            public const int _473sdp = 2131100235;
            
            // aapt resource value: 0x7f06024c
            public const int _474sdp = 2131100236;
            
            // aapt resource value: 0x7f06024d
            public const int _475sdp = 2131100237;
            
            // aapt resource value: 0x7f06024e
            public const int _476sdp = 2131100238;
            
            // aapt resource value: 0x7f06024f
            public const int _477sdp = 2131100239;
            
            // aapt resource value: 0x7f060250
            public const int _478sdp = 2131100240;
            
            // aapt resource value: 0x7f060251
            public const int _479sdp = 2131100241;
            
            // aapt resource value: 0x7f060252
            public const int _47sdp = 2131100242;
            
            // aapt resource value: 0x7f060253
            public const int _480sdp = 2131100243;
            
            // aapt resource value: 0x7f060254
            public const int _481sdp = 2131100244;
            
            // aapt resource value: 0x7f060255
            public const int _482sdp = 2131100245;
            
            // aapt resource value: 0x7f060256
            public const int _483sdp = 2131100246;
            
            // aapt resource value: 0x7f060257
            public const int _484sdp = 2131100247;
            
            // aapt resource value: 0x7f060258
            public const int _485sdp = 2131100248;
            
            // aapt resource value: 0x7f060259
            public const int _486sdp = 2131100249;
            
            // aapt resource value: 0x7f06025a
            public const int _487sdp = 2131100250;
            
            // aapt resource value: 0x7f06025b
            public const int _488sdp = 2131100251;
            
            // aapt resource value: 0x7f06025c
            public const int _489sdp = 2131100252;
            
            // aapt resource value: 0x7f06025d
            public const int _48sdp = 2131100253;
            
            // aapt resource value: 0x7f06025e
            public const int _490sdp = 2131100254;
            
            // aapt resource value: 0x7f06025f
            public const int _491sdp = 2131100255;
            
            // aapt resource value: 0x7f060260
            public const int _492sdp = 2131100256;
            
            // aapt resource value: 0x7f060261
            public const int _493sdp = 2131100257;
            
            // aapt resource value: 0x7f060262
            public const int _494sdp = 2131100258;
            
            // aapt resource value: 0x7f060263
            public const int _495sdp = 2131100259;
            
            // aapt resource value: 0x7f060264
            public const int _496sdp = 2131100260;
            
            // aapt resource value: 0x7f060265
            public const int _497sdp = 2131100261;
            
            // aapt resource value: 0x7f060266
            public const int _498sdp = 2131100262;
            
            // aapt resource value: 0x7f060267
            public const int _499sdp = 2131100263;
            
            // aapt resource value: 0x7f060268
            public const int _49sdp = 2131100264;
            
            // aapt resource value: 0x7f060269
            public const int _4sdp = 2131100265;
            
            // aapt resource value: 0x7f06026a
            public const int _500sdp = 2131100266;
            
            // aapt resource value: 0x7f06026b
            public const int _501sdp = 2131100267;
            
            // aapt resource value: 0x7f06026c
            public const int _502sdp = 2131100268;
            
            // aapt resource value: 0x7f06026d
            public const int _503sdp = 2131100269;
            
            // aapt resource value: 0x7f06026e
            public const int _504sdp = 2131100270;
            
            // aapt resource value: 0x7f06026f
            public const int _505sdp = 2131100271;
            
            // aapt resource value: 0x7f060270
            public const int _506sdp = 2131100272;
            
            // aapt resource value: 0x7f060271
            public const int _507sdp = 2131100273;
            
            // aapt resource value: 0x7f060272
            public const int _508sdp = 2131100274;
            
            // aapt resource value: 0x7f060273
            public const int _509sdp = 2131100275;
            
            // aapt resource value: 0x7f060274
            public const int _50sdp = 2131100276;
            
            // aapt resource value: 0x7f060275
            public const int _510sdp = 2131100277;
            
            // aapt resource value: 0x7f060276
            public const int _511sdp = 2131100278;
            
            // aapt resource value: 0x7f060277
            public const int _512sdp = 2131100279;
            
            // aapt resource value: 0x7f060278
            public const int _513sdp = 2131100280;
            
            // aapt resource value: 0x7f060279
            public const int _514sdp = 2131100281;
            
            // aapt resource value: 0x7f06027a
            public const int _515sdp = 2131100282;
            
            // aapt resource value: 0x7f06027b
            public const int _516sdp = 2131100283;
            
            // aapt resource value: 0x7f06027c
            public const int _517sdp = 2131100284;
            
            // aapt resource value: 0x7f06027d
            public const int _518sdp = 2131100285;
            
            // aapt resource value: 0x7f06027e
            public const int _519sdp = 2131100286;
            
            // aapt resource value: 0x7f06027f
            public const int _51sdp = 2131100287;
            
            // aapt resource value: 0x7f060280
            public const int _520sdp = 2131100288;
            
            // aapt resource value: 0x7f060281
            public const int _521sdp = 2131100289;
            
            // aapt resource value: 0x7f060282
            public const int _522sdp = 2131100290;
            
            // aapt resource value: 0x7f060283
            public const int _523sdp = 2131100291;
            
            // aapt resource value: 0x7f060284
            public const int _524sdp = 2131100292;
            
            // aapt resource value: 0x7f060285
            public const int _525sdp = 2131100293;
            
            // aapt resource value: 0x7f060286
            public const int _526sdp = 2131100294;
            
            // aapt resource value: 0x7f060287
            public const int _527sdp = 2131100295;
            
            // aapt resource value: 0x7f060288
            public const int _528sdp = 2131100296;
            
            // aapt resource value: 0x7f060289
            public const int _529sdp = 2131100297;
            
            // aapt resource value: 0x7f06028a
            public const int _52sdp = 2131100298;
            
            // aapt resource value: 0x7f06028b
            public const int _530sdp = 2131100299;
            
            // aapt resource value: 0x7f06028c
            public const int _531sdp = 2131100300;
            
            // aapt resource value: 0x7f06028d
            public const int _532sdp = 2131100301;
            
            // aapt resource value: 0x7f06028e
            public const int _533sdp = 2131100302;
            
            // aapt resource value: 0x7f06028f
            public const int _534sdp = 2131100303;
            
            // aapt resource value: 0x7f060290
            public const int _535sdp = 2131100304;
            
            // aapt resource value: 0x7f060291
            public const int _536sdp = 2131100305;
            
            // aapt resource value: 0x7f060292
            public const int _537sdp = 2131100306;
            
            // aapt resource value: 0x7f060293
            public const int _538sdp = 2131100307;
            
            // aapt resource value: 0x7f060294
            public const int _539sdp = 2131100308;
            
            // aapt resource value: 0x7f060295
            public const int _53sdp = 2131100309;
            
            // aapt resource value: 0x7f060296
            public const int _540sdp = 2131100310;
            
            // aapt resource value: 0x7f060297
            public const int _541sdp = 2131100311;
            
            // aapt resource value: 0x7f060298
            public const int _542sdp = 2131100312;
            
            // aapt resource value: 0x7f060299
            public const int _543sdp = 2131100313;
            
            // aapt resource value: 0x7f06029a
            public const int _544sdp = 2131100314;
            
            // aapt resource value: 0x7f06029b
            public const int _545sdp = 2131100315;
            
            // aapt resource value: 0x7f06029c
            public const int _546sdp = 2131100316;
            
            // aapt resource value: 0x7f06029d
            public const int _547sdp = 2131100317;
            
            // aapt resource value: 0x7f06029e
            public const int _548sdp = 2131100318;
            
            // aapt resource value: 0x7f06029f
            public const int _549sdp = 2131100319;
            
            // aapt resource value: 0x7f0602a0
            public const int _54sdp = 2131100320;
            
            // aapt resource value: 0x7f0602a1
            public const int _550sdp = 2131100321;
            
            // aapt resource value: 0x7f0602a2
            public const int _551sdp = 2131100322;
            
            // aapt resource value: 0x7f0602a3
            public const int _552sdp = 2131100323;
            
            // aapt resource value: 0x7f0602a4
            public const int _553sdp = 2131100324;
            
            // aapt resource value: 0x7f0602a5
            public const int _554sdp = 2131100325;
            
            // aapt resource value: 0x7f0602a6
            public const int _555sdp = 2131100326;
            
            // aapt resource value: 0x7f0602a7
            public const int _556sdp = 2131100327;
            
            // aapt resource value: 0x7f0602a8
            public const int _557sdp = 2131100328;
            
            // aapt resource value: 0x7f0602a9
            public const int _558sdp = 2131100329;
            
            // aapt resource value: 0x7f0602aa
            public const int _559sdp = 2131100330;
            
            // aapt resource value: 0x7f0602ab
            public const int _55sdp = 2131100331;
            
            // aapt resource value: 0x7f0602ac
            public const int _560sdp = 2131100332;
            
            // aapt resource value: 0x7f0602ad
            public const int _561sdp = 2131100333;
            
            // aapt resource value: 0x7f0602ae
            public const int _562sdp = 2131100334;
            
            // aapt resource value: 0x7f0602af
            public const int _563sdp = 2131100335;
            
            // aapt resource value: 0x7f0602b0
            public const int _564sdp = 2131100336;
            
            // aapt resource value: 0x7f0602b1
            public const int _565sdp = 2131100337;
            
            // aapt resource value: 0x7f0602b2
            public const int _566sdp = 2131100338;
            
            // aapt resource value: 0x7f0602b3
            public const int _567sdp = 2131100339;
            
            // aapt resource value: 0x7f0602b4
            public const int _568sdp = 2131100340;
            
            // aapt resource value: 0x7f0602b5
            public const int _569sdp = 2131100341;
            
            // aapt resource value: 0x7f0602b6
            public const int _56sdp = 2131100342;
            
            // aapt resource value: 0x7f0602b7
            public const int _570sdp = 2131100343;
            
            // aapt resource value: 0x7f0602b8
            public const int _571sdp = 2131100344;
            
            // aapt resource value: 0x7f0602b9
            public const int _572sdp = 2131100345;
            
            // aapt resource value: 0x7f0602ba
            public const int _573sdp = 2131100346;
            
            // aapt resource value: 0x7f0602bb
            public const int _574sdp = 2131100347;
            
            // aapt resource value: 0x7f0602bc
            public const int _575sdp = 2131100348;
            
            // aapt resource value: 0x7f0602bd
            public const int _576sdp = 2131100349;
            
            // aapt resource value: 0x7f0602be
            public const int _577sdp = 2131100350;
            
            // aapt resource value: 0x7f0602bf
            public const int _578sdp = 2131100351;
            
            // aapt resource value: 0x7f0602c0
            public const int _579sdp = 2131100352;
            
            // aapt resource value: 0x7f0602c1
            public const int _57sdp = 2131100353;
            
            // aapt resource value: 0x7f0602c2
            public const int _580sdp = 2131100354;
            
            // aapt resource value: 0x7f0602c3
            public const int _581sdp = 2131100355;
            
            // aapt resource value: 0x7f0602c4
            public const int _582sdp = 2131100356;
            
            // aapt resource value: 0x7f0602c5
            public const int _583sdp = 2131100357;
            
            // aapt resource value: 0x7f0602c6
            public const int _584sdp = 2131100358;
            
            // aapt resource value: 0x7f0602c7
            public const int _585sdp = 2131100359;
            
            // aapt resource value: 0x7f0602c8
            public const int _586sdp = 2131100360;
            
            // aapt resource value: 0x7f0602c9
            public const int _587sdp = 2131100361;
            
            // aapt resource value: 0x7f0602ca
            public const int _588sdp = 2131100362;
            
            // aapt resource value: 0x7f0602cb
            public const int _589sdp = 2131100363;
            
            // aapt resource value: 0x7f0602cc
            public const int _58sdp = 2131100364;
            
            // aapt resource value: 0x7f0602cd
            public const int _590sdp = 2131100365;
            
            // aapt resource value: 0x7f0602ce
            public const int _591sdp = 2131100366;
            
            // aapt resource value: 0x7f0602cf
            public const int _592sdp = 2131100367;
            
            // aapt resource value: 0x7f0602d0
            public const int _593sdp = 2131100368;
            
            // aapt resource value: 0x7f0602d1
            public const int _594sdp = 2131100369;
            
            // aapt resource value: 0x7f0602d2
            public const int _595sdp = 2131100370;
            
            // aapt resource value: 0x7f0602d3
            public const int _596sdp = 2131100371;
            
            // aapt resource value: 0x7f0602d4
            public const int _597sdp = 2131100372;
            
            // aapt resource value: 0x7f0602d5
            public const int _598sdp = 2131100373;
            
            // aapt resource value: 0x7f0602d6
            public const int _599sdp = 2131100374;
            
            // aapt resource value: 0x7f0602d7
            public const int _59sdp = 2131100375;
            
            // aapt resource value: 0x7f0602d8
            public const int _5sdp = 2131100376;
            
            // aapt resource value: 0x7f0602d9
            public const int _600sdp = 2131100377;
            
            // aapt resource value: 0x7f0602da
            public const int _60sdp = 2131100378;
            
            // aapt resource value: 0x7f0602db
            public const int _61sdp = 2131100379;
            
            // aapt resource value: 0x7f0602dc
            public const int _62sdp = 2131100380;
            
            // aapt resource value: 0x7f0602dd
            public const int _63sdp = 2131100381;
            
            // aapt resource value: 0x7f0602de
            public const int _64sdp = 2131100382;
            
            // aapt resource value: 0x7f0602df
            public const int _65sdp = 2131100383;
            
            // aapt resource value: 0x7f0602e0
            public const int _66sdp = 2131100384;
            
            // aapt resource value: 0x7f0602e1
            public const int _67sdp = 2131100385;
            
            // aapt resource value: 0x7f0602e2
            public const int _68sdp = 2131100386;
            
            // aapt resource value: 0x7f0602e3
            public const int _69sdp = 2131100387;
            
            // aapt resource value: 0x7f0602e4
            public const int _6sdp = 2131100388;
            
            // aapt resource value: 0x7f0602e5
            public const int _70sdp = 2131100389;
            
            // aapt resource value: 0x7f0602e6
            public const int _71sdp = 2131100390;
            
            // aapt resource value: 0x7f0602e7
            public const int _72sdp = 2131100391;
            
            // aapt resource value: 0x7f0602e8
            public const int _73sdp = 2131100392;
            
            // aapt resource value: 0x7f0602e9
            public const int _74sdp = 2131100393;
            
            // aapt resource value: 0x7f0602ea
            public const int _75sdp = 2131100394;
            
            // aapt resource value: 0x7f0602eb
            public const int _76sdp = 2131100395;
            
            // aapt resource value: 0x7f0602ec
            public const int _77sdp = 2131100396;
            
            // aapt resource value: 0x7f0602ed
            public const int _78sdp = 2131100397;
            
            // aapt resource value: 0x7f0602ee
            public const int _79sdp = 2131100398;
            
            // aapt resource value: 0x7f0602ef
            public const int _7sdp = 2131100399;
            
            // aapt resource value: 0x7f0602f0
            public const int _80sdp = 2131100400;
            
            // aapt resource value: 0x7f0602f1
            public const int _81sdp = 2131100401;
            
            // aapt resource value: 0x7f0602f2
            public const int _82sdp = 2131100402;
            
            // aapt resource value: 0x7f0602f3
            public const int _83sdp = 2131100403;
            
            // aapt resource value: 0x7f0602f4
            public const int _84sdp = 2131100404;
            
            // aapt resource value: 0x7f0602f5
            public const int _85sdp = 2131100405;
            
            // aapt resource value: 0x7f0602f6
            public const int _86sdp = 2131100406;
            
            // aapt resource value: 0x7f0602f7
            public const int _87sdp = 2131100407;
            
            // aapt resource value: 0x7f0602f8
            public const int _88sdp = 2131100408;
            
            // aapt resource value: 0x7f0602f9
            public const int _89sdp = 2131100409;
            
            // aapt resource value: 0x7f0602fa
            public const int _8sdp = 2131100410;
            
            // aapt resource value: 0x7f0602fb
            public const int _90sdp = 2131100411;
            
            // aapt resource value: 0x7f0602fc
            public const int _91sdp = 2131100412;
            
            // aapt resource value: 0x7f0602fd
            public const int _92sdp = 2131100413;
            
            // aapt resource value: 0x7f0602fe
            public const int _93sdp = 2131100414;
            
            // aapt resource value: 0x7f0602ff
            public const int _94sdp = 2131100415;
            
            // aapt resource value: 0x7f060300
            public const int _95sdp = 2131100416;
            
            // aapt resource value: 0x7f060301
            public const int _96sdp = 2131100417;
            
            // aapt resource value: 0x7f060302
            public const int _97sdp = 2131100418;
            
            // aapt resource value: 0x7f060303
            public const int _98sdp = 2131100419;
            
            // aapt resource value: 0x7f060304
            public const int _99sdp = 2131100420;
            
            // aapt resource value: 0x7f060305
            public const int _9sdp = 2131100421;
            
            // aapt resource value: 0x7f060306
            public const int _minus10sdp = 2131100422;
            
            // aapt resource value: 0x7f060307
            public const int _minus11sdp = 2131100423;
            
            // aapt resource value: 0x7f060308
            public const int _minus12sdp = 2131100424;
            
            // aapt resource value: 0x7f060309
            public const int _minus13sdp = 2131100425;
            
            // aapt resource value: 0x7f06030a
            public const int _minus14sdp = 2131100426;
            
            // aapt resource value: 0x7f06030b
            public const int _minus15sdp = 2131100427;
            
            // aapt resource value: 0x7f06030c
            public const int _minus16sdp = 2131100428;
            
            // aapt resource value: 0x7f06030d
            public const int _minus17sdp = 2131100429;
            
            // aapt resource value: 0x7f06030e
            public const int _minus18sdp = 2131100430;
            
            // aapt resource value: 0x7f06030f
            public const int _minus19sdp = 2131100431;
            
            // aapt resource value: 0x7f060310
            public const int _minus1sdp = 2131100432;
            
            // aapt resource value: 0x7f060311
            public const int _minus20sdp = 2131100433;
            
            // aapt resource value: 0x7f060312
            public const int _minus21sdp = 2131100434;
            
            // aapt resource value: 0x7f060313
            public const int _minus22sdp = 2131100435;
            
            // aapt resource value: 0x7f060314
            public const int _minus23sdp = 2131100436;
            
            // aapt resource value: 0x7f060315
            public const int _minus24sdp = 2131100437;
            
            // aapt resource value: 0x7f060316
            public const int _minus25sdp = 2131100438;
            
            // aapt resource value: 0x7f060317
            public const int _minus26sdp = 2131100439;
            
            // aapt resource value: 0x7f060318
            public const int _minus27sdp = 2131100440;
            
            // aapt resource value: 0x7f060319
            public const int _minus28sdp = 2131100441;
            
            // aapt resource value: 0x7f06031a
            public const int _minus29sdp = 2131100442;
            
            // aapt resource value: 0x7f06031b
            public const int _minus2sdp = 2131100443;
            
            // aapt resource value: 0x7f06031c
            public const int _minus30sdp = 2131100444;
            
            // aapt resource value: 0x7f06031d
            public const int _minus31sdp = 2131100445;
            
            // aapt resource value: 0x7f06031e
            public const int _minus32sdp = 2131100446;
            
            // aapt resource value: 0x7f06031f
            public const int _minus33sdp = 2131100447;
            
            // aapt resource value: 0x7f060320
            public const int _minus34sdp = 2131100448;
            
            // aapt resource value: 0x7f060321
            public const int _minus35sdp = 2131100449;
            
            // aapt resource value: 0x7f060322
            public const int _minus36sdp = 2131100450;
            
            // aapt resource value: 0x7f060323
            public const int _minus37sdp = 2131100451;
            
            // aapt resource value: 0x7f060324
            public const int _minus38sdp = 2131100452;
            
            // aapt resource value: 0x7f060325
            public const int _minus39sdp = 2131100453;
            
            // aapt resource value: 0x7f060326
            public const int _minus3sdp = 2131100454;
            
            // aapt resource value: 0x7f060327
            public const int _minus40sdp = 2131100455;
            
            // aapt resource value: 0x7f060328
            public const int _minus41sdp = 2131100456;
            
            // aapt resource value: 0x7f060329
            public const int _minus42sdp = 2131100457;
            
            // aapt resource value: 0x7f06032a
            public const int _minus43sdp = 2131100458;
            
            // aapt resource value: 0x7f06032b
            public const int _minus44sdp = 2131100459;
            
            // aapt resource value: 0x7f06032c
            public const int _minus45sdp = 2131100460;
            
            // aapt resource value: 0x7f06032d
            public const int _minus46sdp = 2131100461;
            
            // aapt resource value: 0x7f06032e
            public const int _minus47sdp = 2131100462;
            
            // aapt resource value: 0x7f06032f
            public const int _minus48sdp = 2131100463;
            
            // aapt resource value: 0x7f060330
            public const int _minus49sdp = 2131100464;
            
            // aapt resource value: 0x7f060331
            public const int _minus4sdp = 2131100465;
            
            // aapt resource value: 0x7f060332
            public const int _minus50sdp = 2131100466;
            
            // aapt resource value: 0x7f060333
            public const int _minus51sdp = 2131100467;
            
            // aapt resource value: 0x7f060334
            public const int _minus52sdp = 2131100468;
            
            // aapt resource value: 0x7f060335
            public const int _minus53sdp = 2131100469;
            
            // aapt resource value: 0x7f060336
            public const int _minus54sdp = 2131100470;
            
            // aapt resource value: 0x7f060337
            public const int _minus55sdp = 2131100471;
            
            // aapt resource value: 0x7f060338
            public const int _minus56sdp = 2131100472;
            
            // aapt resource value: 0x7f060339
            public const int _minus57sdp = 2131100473;
            
            // aapt resource value: 0x7f06033a
            public const int _minus58sdp = 2131100474;
            
            // aapt resource value: 0x7f06033b
            public const int _minus59sdp = 2131100475;
            
            // aapt resource value: 0x7f06033c
            public const int _minus5sdp = 2131100476;
            
            // aapt resource value: 0x7f06033d
            public const int _minus60sdp = 2131100477;
            
            // aapt resource value: 0x7f06033e
            public const int _minus6sdp = 2131100478;
            
            // aapt resource value: 0x7f06033f
            public const int _minus7sdp = 2131100479;
            
            // aapt resource value: 0x7f060340
            public const int _minus8sdp = 2131100480;
            
            // aapt resource value: 0x7f060341
            public const int _minus9sdp = 2131100481;
        }
    }
}
#pragma warning restore 1591
