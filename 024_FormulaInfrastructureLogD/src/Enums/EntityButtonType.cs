/*
 * Tags every button with two attribute values: a member of EntityDepthType and a key string. In
 * every member the key begins with the EntityBase string of the depth it names, so
 * "lc_config_alarm" sits under Config, whose base is "lc_config". Members are listed by screen
 * area rather than grouped by depth, and each one has a number written out, running from 0 through
 * 127 with no gaps.
 */
using Formula.Infrastructure.LogD.Attributes;

namespace Formula.Infrastructure.LogD.Enums
{
    /// <summary>
    /// Because every value is written out, members can be moved or regrouped without changing their
    /// numbers. A new button should take the next free number, 128, and pair its depth with a key
    /// that starts with that depth's base string.
    /// </summary>
    public enum EntityButtonType
    {
        /// <summary>
        /// The zero value, and so the default of any EntityButtonType field left unset; it pairs
        /// the None depth with an empty key, matching None's empty base string.
        /// </summary>
        [EntityButton(EntityDepthType.None, "")] None =0,                  
        /// <summary>
        /// A Top button numbered 1, far from the other Top members at 102 to 108, so the numbers do
        /// not group buttons by depth.
        /// </summary>
        [EntityButton(EntityDepthType.Top, "lc_top_my")] TopMy = 1,
        /// <summary>
        /// Config buttons run from 2 through 34; each key adds an underscore and a suffix to
        /// "lc_config", and the member name describes the setting instead of copying that suffix.
        /// </summary>
        [EntityButton(EntityDepthType.Config, "lc_config_common")] GeneralSettingMenu = 2,
        [EntityButton(EntityDepthType.Config, "lc_config_alarm")] AlarmSettingMenu = 3,
        [EntityButton(EntityDepthType.Config, "lc_config_gamelist_order")] GameOrderSettingMenu = 4,
        [EntityButton(EntityDepthType.Config, "lc_config_noti_purple")] ConfigNotificationPurple = 5,
        /// <summary>
        /// Four alarm-position choices, numbered 6 to 9, whose keys differ only in the suffix after
        /// "lc_config_alarm_all_location_".
        /// </summary>
        [EntityButton(EntityDepthType.Config, "lc_config_alarm_all_location_runder")] AlarmLocationRightBottom = 6,
        [EntityButton(EntityDepthType.Config, "lc_config_alarm_all_location_lunder")] AlarmLocationLeftBottom = 7,
        [EntityButton(EntityDepthType.Config, "lc_config_alarm_all_location_rup")] AlarmLocationRightTop = 8,
        [EntityButton(EntityDepthType.Config, "lc_config_alarm_all_location_lup")] AlarmLocationLeftTop = 9,
        [EntityButton(EntityDepthType.Config, "lc_config_noti_allpurple")] ConfigNotificationAll = 10,
        [EntityButton(EntityDepthType.Config, "lc_config_talk")] ConfigNotificationPurpleTalk = 11,
        [EntityButton(EntityDepthType.Config, "lc_config_hidechange")] ConfigHideChange = 12,
        [EntityButton(EntityDepthType.Config, "lc_config_language")] ConfigLanguageChange = 13,
        [EntityButton(EntityDepthType.Config, "lc_config_overlay")] UseInGameOverlay = 14,
        /// <summary>
        /// Three autorun choices, 15 to 17, share one key stem and are told apart only by its
        /// trailing digit 1, 2 or 3.
        /// </summary>
        [EntityButton(EntityDepthType.Config, "lc_config_autorun_type1")] ConfigAutoRunOnBoot = 15,
        [EntityButton(EntityDepthType.Config, "lc_config_autorun_type2")] ConfigAutoRunPurpleOnOnStartPurple = 16,
        [EntityButton(EntityDepthType.Config, "lc_config_autorun_type3")] ConfigAutoRunGameOnStartPurple = 17,
        [EntityButton(EntityDepthType.Config, "lc_config_autorun_cancelscan")] ConfigCancelUpdateOrCheckFile = 18,
        [EntityButton(EntityDepthType.Config, "lc_config_xbutton_minimization")] ConfigMinimizationWhenXButtonClick = 19,
        [EntityButton(EntityDepthType.Config, "lc_config_purpleend")] ConfigQuitPurpleWhenXButtonClick = 20,
        [EntityButton(EntityDepthType.Config, "lc_config_open")] ConfigKeepOpenPurpleWhenGameRun = 21,
        [EntityButton(EntityDepthType.Config, "lc_config_rungame_minimization")] ConfigMinimizePurpleWhenGameRun = 22,
        [EntityButton(EntityDepthType.Config, "lc_config_rungame_minimizationsystemtray")] ConfigMinimizePurpleToSystemTrayWhenGameRun = 23,
        [EntityButton(EntityDepthType.Config, "lc_config_endgame_minimizationsystemtray")] ConfigMinimizePurpleToSystemTrayWhenGameEnd = 24,
        [EntityButton(EntityDepthType.Config, "lc_config_endgame_load")] ConfigActivatePurpleWhenGameEnd = 25,
        [EntityButton(EntityDepthType.Config, "lc_config_endgame_auto")] ConfigQuitPurpleWhenGameEnd = 26,
        [EntityButton(EntityDepthType.Config, "lc_config_installationpath_change")] ChangeInstallPath = 27,
        [EntityButton(EntityDepthType.Config, "lc_config_clear")] ClearCache = 28,
        /// <summary>
        /// Values 29 to 32 share the "lc_config_personal_" stem.
        /// </summary>
        [EntityButton(EntityDepthType.Config, "lc_config_personal_information")] PersonalInformation = 29,
        [EntityButton(EntityDepthType.Config, "lc_config_personal_rights_guaranteed")] PersonalRightsGuaranteed = 30,
        [EntityButton(EntityDepthType.Config, "lc_config_personal_open_source")] OpenSourceLicense = 31,
        [EntityButton(EntityDepthType.Config, "lc_config_personal_cookipolicy")] CookiePolicy = 32,
        [EntityButton(EntityDepthType.Config, "lc_config_controller")] ConfigController = 33,
        [EntityButton(EntityDepthType.Config, "lc_config_enable_inputmapping")] ConfigControllerInputMapping = 34,
        /// <summary>
        /// First Lobby button; Lobby buttons appear at 35, from 42 to 66, and again from 112 to
        /// 121.
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_rg")] LobbyRunGame = 35,
        /// <summary>
        /// PurpleBanner is a depth of its own, but its base "lc_lobby_pbanner" itself begins with
        /// Lobby's "lc_lobby", so these three keys also carry the Lobby prefix.
        /// </summary>
        [EntityButton(EntityDepthType.PurpleBanner, "lc_lobby_pbanner_complete")] PurpleBannerComplete = 36,
        [EntityButton(EntityDepthType.PurpleBanner, "lc_lobby_pbanner_next")] PurpleBannerNext = 37,
        [EntityButton(EntityDepthType.PurpleBanner, "lc_lobby_pbanner_previous")] PurpleBannerPrevious = 38,
        /// <summary>
        /// The only member with the CbtAdvance depth; its key starts with "lc_lobby_cbtAdvance",
        /// that depth's base.
        /// </summary>
        [EntityButton(EntityDepthType.CbtAdvance, "lc_lobby_cbtAdvance_install")] PreInstallGameForCbt = 39,
        /// <summary>
        /// Values 40 and 41 use CbtProceeding and share the "lc_lobby_cbtProceeding" stem,
        /// differing in the last suffix.
        /// </summary>
        [EntityButton(EntityDepthType.CbtProceeding, "lc_lobby_cbtProceeding_install")] InstallGameForCbt = 40,
        [EntityButton(EntityDepthType.CbtProceeding, "lc_lobby_cbtProceeding_rg")] RunGameForCbt = 41,
        /// <summary>
        /// The key contains "preAdvance" but the depth is Lobby, not CbtAdvance; the key still
        /// starts with Lobby's base "lc_lobby".
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_preAdvance_install")] PreInstallGame = 42,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_preProceeding_rg")] PreRunGame = 43,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_checkpcspec")] ShowCheckPcSpec = 44,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_delete")] Uninstall = 45,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_reinstall")] Reinstall = 46,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_delete_check")] CheckUninstall = 47,
        /// <summary>
        /// Buttons 48 and 50 to 53 all use keys under "lc_lobby_purple_cloud".
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_purple_cloud")] GameSettingPurpleCloud = 48,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_game_install")] InstallGame = 49,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_purple_cloud_retry")] PurpleCloudSyncRetry = 50,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_purple_cloud_pc")] PurpleCloudCloudToPc = 51,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_purple_cloud_cloud")] PurpleCloudPcToCloud = 52,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_purple_cloud_error_run")] IgnorePurpleCloudSyncFailedAndRun = 53,
        /// <summary>
        /// These two keys differ only in the final suffix, "_sub" for 54 and "_main" for 55.
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_download_error_diagnosis_sub")] ErrorReportFromButton = 54,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_download_error_diagnosis_main")] ErrorReportFromUpdateCenter = 55,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_download_purchase")] NeedPurchase = 56,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_multiplay_filecheck")] FileCheckAndGameSettings = 57,
        /// <summary>
        /// Keys 58 to 62 contain "config" yet their depth is Lobby, not Config, and they begin with
        /// "lc_lobby_new_config_".
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_new_config_language_text")] GameSettingTextLanguage = 58,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_new_config_language_voice")] GameSettingVoiceLanguage = 59,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_new_config_autoupdate")] GameSettingAutoUpdate = 60,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_new_config_gamenews")] GameSettingGameNews = 61,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_new_config_gamemode")] GameSettingRunGameMode = 62,
        /// <summary>
        /// Buttons 63 to 66 form the multiplay group under "lc_lobby_multiplay".
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_multiplay")] MultiPlayButton = 63,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_multiplay_config")] ManageMultiPlayAccount = 64,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_multiplay_play")] RunGameWithMultiAccount = 65,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_multiplay_run_filecheck")] RunFileCheck = 66,
        /// <summary>
        /// Start of the Lnb block, 67 to 101. Collapse and expand come in pairs, 67/68, 79/80 and
        /// 85/86, with each Contract member on a "_close" key and each Expand member on an "_open"
        /// key.
        /// </summary>
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_close")] ContractMyGameCategory = 67,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_open")] ExpandMyGameCategory = 68,
        /// <summary>
        /// Three search buttons, 69 to 71, told apart only by the trailing digit of
        /// "lc_lnb_mygame_pay_store_search".
        /// </summary>
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_pay_store_search1")] AllGameStoreSearch = 69,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_pay_store_search2")] PurchaseGameStoreSearch = 70,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_pay_store_search3")] InstalledGameStoreSearch = 71,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_all")] AllGame = 72,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_install")] InstalledGame = 73,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_pay")] PurchasedGame = 74, 
        /// <summary>
        /// Values 75 to 77 take the keys of 72 to 74 and add "_gameselect".
        /// </summary>
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_all_gameselect")] AllGameSelected = 75,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_install_gameselect")] InstalledGameSelected = 76, 
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_pay_gameselect")] PurchasedGameSelected = 77, 
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_mygame_install_gamelist_change")] ChangeGameOrder = 78, 
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_store_close")] ContractStoreCategory = 79, 
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_store_open")] ExpandStoreCategory = 80,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_store_store")] Store = 81,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_store_list")] WishList = 82,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_store_cart")] Cart = 83,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_store_pay")] PurchaseHistory = 84,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_close")] ContractCommunityContentCategory = 85,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_open")] ExpandCommunityContentCategory = 86,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_talk")] PurpleTalk = 87,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_on")] PurpleOn = 88,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_on_restart")] PurpleOnRestart = 89,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_on_play")] PurpleOnWeb = 90,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_lounge")] Lounge = 91,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_noti")] Notification = 92,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_news")] News = 93,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_faq")] Faq = 94,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_community_ppmobile")] PurpleMobileApp = 95,
        /// <summary>
        /// Setting and Download add a single suffix directly to the "lc_lnb" base.
        /// </summary>
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_setting")] Setting = 96,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_download")] Download = 97,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_store_pointshop")] PointShop = 98,
        /// <summary>
        /// A visible and a click entry, 99 and 100, share the "lc_lnb_purplelivebanner_popup" stem.
        /// </summary>
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_purplelivebanner_popup")] AdsPurpleLivePopupVisible = 99,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_purplelivebanner_popupclick")] AdsPurpleLivePopupClick = 100,
        [EntityButton(EntityDepthType.Lnb, "lc_lnb_tooltip")] SpecialTooltip = 101,
        /// <summary>
        /// Top buttons 102 to 108; every key after 102 starts with "lc_top_profile_".
        /// </summary>
        [EntityButton(EntityDepthType.Top, "lc_top_purchase_coupon")] ProfileCouponBox = 102,
        [EntityButton(EntityDepthType.Top, "lc_top_profile_change")] ProfileChange = 103,
        [EntityButton(EntityDepthType.Top, "lc_top_profile_id_config")] InputPurpleId = 104,
        [EntityButton(EntityDepthType.Top, "lc_top_profile_mangement")] ProfileManageAccount = 105,
        [EntityButton(EntityDepthType.Top, "lc_top_profile_anotheraccount")] AnotherAccountLogin = 106,
        /// <summary>
        /// The two logout buttons differ only in the trailing digit of "lc_top_profile_logout".
        /// </summary>
        [EntityButton(EntityDepthType.Top, "lc_top_profile_logout1")] CurrentLogout = 107,
        [EntityButton(EntityDepthType.Top, "lc_top_profile_logout2")] AllLogout = 108,
        /// <summary>
        /// MyGame keys start with "lc_gnb_my", the MyGame base, which itself begins with Gnb's base
        /// "lc_gnb".
        /// </summary>
        [EntityButton(EntityDepthType.MyGame, "lc_gnb_my_topbanner")] TopBanner = 109,
        [EntityButton(EntityDepthType.MyGame, "lc_gnb_my_bottombanner")] RecommendBanner = 110, 
        [EntityButton(EntityDepthType.MyGame, "lc_gnb_my_latelygame")] RecentGame = 111,
        /// <summary>
        /// Ad banner buttons 112 to 116 share the "lc_lobby_ad_banner" stem; 113 records the popup
        /// being shown rather than a click.
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_ad_banner")] AdsBanner = 112,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_ad_banner_popup")] AdsBannerPopupVisible = 113,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_ad_banner_close")] AdsBannerCollapseToday = 114,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_ad_banner_next")] AdsBannerNext = 115,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_ad_banner_before")] AdsBannerPrev = 116,
        /// <summary>
        /// Key 118 is key 117 with "_eula" added.
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_preAdvance_install_reservation")] ReservedInstallation = 117,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_preAdvance_install_reservation_eula")] ReservedInstallationEulaConsent = 118,
        /// <summary>
        /// Values 119 to 121 are the back, forward and refresh controls of the Lobby depth.
        /// </summary>
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_back")] NavigateBack = 119,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_forward")] NavigateForward = 120,
        [EntityButton(EntityDepthType.Lobby, "lc_lobby_refresh")] NavigateRefresh = 121,
        /// <summary>
        /// The Login block, 122 to 127, with every key under "lc_login_".
        /// </summary>
        [EntityButton(EntityDepthType.Login, "lc_login_qr")] SignInWithQrCode = 122,
        [EntityButton(EntityDepthType.Login, "lc_login_id")] SignInWithId = 123,
        [EntityButton(EntityDepthType.Login, "lc_login_phone")] SignInWithPhoneNumber = 124,
        [EntityButton(EntityDepthType.Login, "lc_login_other")] SignInWithThirdParty = 125,
        [EntityButton(EntityDepthType.Login, "lc_login_join")] Join = 126,
        /// <summary>
        /// The highest value, 127.
        /// </summary>
        [EntityButton(EntityDepthType.Login, "lc_login_stay")] KeepSignin = 127,
    }
}
