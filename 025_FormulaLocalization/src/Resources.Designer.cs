namespace Formula.Localization
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Formula.Localization.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AccountAndSettingInformationIsReset
        {
            get
            {
                return ResourceManager.GetString("AccountAndSettingInformationIsReset", resourceCulture);
            }
        }

        internal static string AccountCurrentlyLoggedIn
        {
            get
            {
                return ResourceManager.GetString("AccountCurrentlyLoggedIn", resourceCulture);
            }
        }

        internal static string AccountManagement
        {
            get
            {
                return ResourceManager.GetString("AccountManagement", resourceCulture);
            }
        }

        internal static string Achievements
        {
            get
            {
                return ResourceManager.GetString("Achievements", resourceCulture);
            }
        }

        internal static string ActivePurple
        {
            get
            {
                return ResourceManager.GetString("ActivePurple", resourceCulture);
            }
        }

        internal static string AddUpdate
        {
            get
            {
                return ResourceManager.GetString("AddUpdate", resourceCulture);
            }
        }

        internal static string AfterSuccessfulLoginYouWillBeTakenToThePURPLELobby
        {
            get
            {
                return ResourceManager.GetString("AfterSuccessfulLoginYouWillBeTakenToThePURPLELobby", resourceCulture);
            }
        }

        internal static string Agree
        {
            get
            {
                return ResourceManager.GetString("Agree", resourceCulture);
            }
        }

        internal static string AgreeTerms
        {
            get
            {
                return ResourceManager.GetString("AgreeTerms", resourceCulture);
            }
        }

        internal static string Aion
        {
            get
            {
                return ResourceManager.GetString("Aion", resourceCulture);
            }
        }

        internal static string AION2
        {
            get
            {
                return ResourceManager.GetString("AION2", resourceCulture);
            }
        }

        internal static string AionOrigin
        {
            get
            {
                return ResourceManager.GetString("AionOrigin", resourceCulture);
            }
        }

        internal static string AllAccounts
        {
            get
            {
                return ResourceManager.GetString("AllAccounts", resourceCulture);
            }
        }

        internal static string AllGameNewsNotifications
        {
            get
            {
                return ResourceManager.GetString("AllGameNewsNotifications", resourceCulture);
            }
        }

        internal static string AllGamesLabel
        {
            get
            {
                return ResourceManager.GetString("AllGamesLabel", resourceCulture);
            }
        }

        internal static string AllInstalledGamesAreUpToDate
        {
            get
            {
                return ResourceManager.GetString("AllInstalledGamesAreUpToDate", resourceCulture);
            }
        }

        internal static string AllNotification
        {
            get
            {
                return ResourceManager.GetString("AllNotification", resourceCulture);
            }
        }

        internal static string AllNotificationOrAllGameNewsNotificationsOptionsAreOFFPleaseChangeItToON
        {
            get
            {
                return ResourceManager.GetString("AllNotificationOrAllGameNewsNotificationsOptionsAreOFFPleaseChangeItToON", resourceCulture);
            }
        }

        internal static string AllSetting
        {
            get
            {
                return ResourceManager.GetString("AllSetting", resourceCulture);
            }
        }

        internal static string AlreadyPlayingAccount
        {
            get
            {
                return ResourceManager.GetString("AlreadyPlayingAccount", resourceCulture);
            }
        }

        internal static string AnErrorOccurredDuringSynchronization
        {
            get
            {
                return ResourceManager.GetString("AnErrorOccurredDuringSynchronization", resourceCulture);
            }
        }

        internal static string ApiGateCircuitBreakError
        {
            get
            {
                return ResourceManager.GetString("ApiGateCircuitBreakError", resourceCulture);
            }
        }

        internal static string ApiGateCircuitBreakErrorSignIn
        {
            get
            {
                return ResourceManager.GetString("ApiGateCircuitBreakErrorSignIn", resourceCulture);
            }
        }

        internal static string AppAutoRunWhenComputerStarted
        {
            get
            {
                return ResourceManager.GetString("AppAutoRunWhenComputerStarted", resourceCulture);
            }
        }

        internal static string Apple
        {
            get
            {
                return ResourceManager.GetString("Apple", resourceCulture);
            }
        }

        internal static string AppliesToInstalledGameListAndGameUpdateOrder
        {
            get
            {
                return ResourceManager.GetString("AppliesToInstalledGameListAndGameUpdateOrder", resourceCulture);
            }
        }

        internal static string Apply
        {
            get
            {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }

        internal static string ApplyingFiles
        {
            get
            {
                return ResourceManager.GetString("ApplyingFiles", resourceCulture);
            }
        }

        internal static string ApplyingFilesEllipsis
        {
            get
            {
                return ResourceManager.GetString("ApplyingFilesEllipsis", resourceCulture);
            }
        }

        internal static string ApplyingForCBT
        {
            get
            {
                return ResourceManager.GetString("ApplyingForCBT", resourceCulture);
            }
        }

        internal static string ApplyInternetCafePremiumBenefit
        {
            get
            {
                return ResourceManager.GetString("ApplyInternetCafePremiumBenefit", resourceCulture);
            }
        }

        internal static string Arabic
        {
            get
            {
                return ResourceManager.GetString("Arabic", resourceCulture);
            }
        }

        internal static string AstonishiaStory
        {
            get
            {
                return ResourceManager.GetString("AstonishiaStory", resourceCulture);
            }
        }

        internal static string AttemptToConnectToStreaming
        {
            get
            {
                return ResourceManager.GetString("AttemptToConnectToStreaming", resourceCulture);
            }
        }

        internal static string AuthFailedTryAgain
        {
            get
            {
                return ResourceManager.GetString("AuthFailedTryAgain", resourceCulture);
            }
        }

        internal static string AuthNotFoundTryAgain
        {
            get
            {
                return ResourceManager.GetString("AuthNotFoundTryAgain", resourceCulture);
            }
        }

        internal static string AutoExitPurple
        {
            get
            {
                return ResourceManager.GetString("AutoExitPurple", resourceCulture);
            }
        }

        internal static string AutomaticallyInstalledFrom
        {
            get
            {
                return ResourceManager.GetString("AutomaticallyInstalledFrom", resourceCulture);
            }
        }

        internal static string AutomaticallyInstallMessage
        {
            get
            {
                return ResourceManager.GetString("AutomaticallyInstallMessage", resourceCulture);
            }
        }

        internal static string AutomaticallySavesGameDataToTheCloud
        {
            get
            {
                return ResourceManager.GetString("AutomaticallySavesGameDataToTheCloud", resourceCulture);
            }
        }

        internal static string AutomaticGameUpdates
        {
            get
            {
                return ResourceManager.GetString("AutomaticGameUpdates", resourceCulture);
            }
        }

        internal static string AutoRunGameWhenRunShortcut
        {
            get
            {
                return ResourceManager.GetString("AutoRunGameWhenRunShortcut", resourceCulture);
            }
        }

        internal static string AutoRunPURPLEOnWhenPURPLEisRunning
        {
            get
            {
                return ResourceManager.GetString("AutoRunPURPLEOnWhenPURPLEisRunning", resourceCulture);
            }
        }

        internal static string AvailableDiskSpace
        {
            get
            {
                return ResourceManager.GetString("AvailableDiskSpace", resourceCulture);
            }
        }

        internal static string AvailablePersonalPcOnly
        {
            get
            {
                return ResourceManager.GetString("AvailablePersonalPcOnly", resourceCulture);
            }
        }

        internal static string Beta
        {
            get
            {
                return ResourceManager.GetString("Beta", resourceCulture);
            }
        }

        internal static string BetaPermissionDeniedPleaseCheckAgain
        {
            get
            {
                return ResourceManager.GetString("BetaPermissionDeniedPleaseCheckAgain", resourceCulture);
            }
        }

        internal static string BetaPlaying
        {
            get
            {
                return ResourceManager.GetString("BetaPlaying", resourceCulture);
            }
        }

        internal static string BetaPreDownload
        {
            get
            {
                return ResourceManager.GetString("BetaPreDownload", resourceCulture);
            }
        }

        internal static string BetaRegistration
        {
            get
            {
                return ResourceManager.GetString("BetaRegistration", resourceCulture);
            }
        }

        internal static string BladeAndSoulNEO
        {
            get
            {
                return ResourceManager.GetString("BladeAndSoulNEO", resourceCulture);
            }
        }

        internal static string BlockedMessage
        {
            get
            {
                return ResourceManager.GetString("BlockedMessage", resourceCulture);
            }
        }

        internal static string BNS
        {
            get
            {
                return ResourceManager.GetString("BNS", resourceCulture);
            }
        }

        internal static string BNS2
        {
            get
            {
                return ResourceManager.GetString("BNS2", resourceCulture);
            }
        }

        internal static string BNSNCA
        {
            get
            {
                return ResourceManager.GetString("BNSNCA", resourceCulture);
            }
        }

        internal static string BNSNEO
        {
            get
            {
                return ResourceManager.GetString("BNSNEO", resourceCulture);
            }
        }

        internal static string BNSNEONCT
        {
            get
            {
                return ResourceManager.GetString("BNSNEONCT", resourceCulture);
            }
        }

        internal static string CacheReset
        {
            get
            {
                return ResourceManager.GetString("CacheReset", resourceCulture);
            }
        }

        internal static string Cancel
        {
            get
            {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string CancelAll
        {
            get
            {
                return ResourceManager.GetString("CancelAll", resourceCulture);
            }
        }

        internal static string Canceling
        {
            get
            {
                return ResourceManager.GetString("Canceling", resourceCulture);
            }
        }

        internal static string CancellationInProgress
        {
            get
            {
                return ResourceManager.GetString("CancellationInProgress", resourceCulture);
            }
        }

        internal static string CancelUpdatingGame
        {
            get
            {
                return ResourceManager.GetString("CancelUpdatingGame", resourceCulture);
            }
        }

        internal static string CanNotJoinTest
        {
            get
            {
                return ResourceManager.GetString("CanNotJoinTest", resourceCulture);
            }
        }

        internal static string CanNotPlayPurple
        {
            get
            {
                return ResourceManager.GetString("CanNotPlayPurple", resourceCulture);
            }
        }

        internal static string CannotRegisteredNintendoAccount
        {
            get
            {
                return ResourceManager.GetString("CannotRegisteredNintendoAccount", resourceCulture);
            }
        }

        internal static string CannotRegisteredVKAccount
        {
            get
            {
                return ResourceManager.GetString("CannotRegisteredVKAccount", resourceCulture);
            }
        }

        internal static string CanPlayMessage
        {
            get
            {
                return ResourceManager.GetString("CanPlayMessage", resourceCulture);
            }
        }

        internal static string CanPlayOverYearsOld
        {
            get
            {
                return ResourceManager.GetString("CanPlayOverYearsOld", resourceCulture);
            }
        }

        internal static string CapsLockIsOn
        {
            get
            {
                return ResourceManager.GetString("CapsLockIsOn", resourceCulture);
            }
        }

        internal static string CartLabel
        {
            get
            {
                return ResourceManager.GetString("CartLabel", resourceCulture);
            }
        }

        internal static string CBTInProgress
        {
            get
            {
                return ResourceManager.GetString("CBTInProgress", resourceCulture);
            }
        }

        internal static string CBTPreDownloading
        {
            get
            {
                return ResourceManager.GetString("CBTPreDownloading", resourceCulture);
            }
        }

        internal static string Change
        {
            get
            {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }

        internal static string ChangeGameExposureOrder
        {
            get
            {
                return ResourceManager.GetString("ChangeGameExposureOrder", resourceCulture);
            }
        }

        internal static string ChangeTheGameAtWill
        {
            get
            {
                return ResourceManager.GetString("ChangeTheGameAtWill", resourceCulture);
            }
        }

        internal static string ChangeTheInstallationLocationOrFreeUpDiskSpaceAndTryAgain
        {
            get
            {
                return ResourceManager.GetString("ChangeTheInstallationLocationOrFreeUpDiskSpaceAndTryAgain", resourceCulture);
            }
        }

        internal static string CharacterCreation
        {
            get
            {
                return ResourceManager.GetString("CharacterCreation", resourceCulture);
            }
        }

        internal static string CharacterHighResolutionOptionDescription
        {
            get
            {
                return ResourceManager.GetString("CharacterHighResolutionOptionDescription", resourceCulture);
            }
        }

        internal static string CharacterNameReservation
        {
            get
            {
                return ResourceManager.GetString("CharacterNameReservation", resourceCulture);
            }
        }

        internal static string CheckBenchmark
        {
            get
            {
                return ResourceManager.GetString("CheckBenchmark", resourceCulture);
            }
        }

        internal static string CheckCustomerSupport
        {
            get
            {
                return ResourceManager.GetString("CheckCustomerSupport", resourceCulture);
            }
        }

        internal static string Checking
        {
            get
            {
                return ResourceManager.GetString("Checking", resourceCulture);
            }
        }

        internal static string CheckingFiles
        {
            get
            {
                return ResourceManager.GetString("CheckingFiles", resourceCulture);
            }
        }

        internal static string CheckingTheUpdateSystem
        {
            get
            {
                return ResourceManager.GetString("CheckingTheUpdateSystem", resourceCulture);
            }
        }

        internal static string CheckingUninstall
        {
            get
            {
                return ResourceManager.GetString("CheckingUninstall", resourceCulture);
            }
        }

        internal static string CheckKeepLoggedIn
        {
            get
            {
                return ResourceManager.GetString("CheckKeepLoggedIn", resourceCulture);
            }
        }

        internal static string CheckYourPCSpecificationsForSmoothPlay
        {
            get
            {
                return ResourceManager.GetString("CheckYourPCSpecificationsForSmoothPlay", resourceCulture);
            }
        }

        internal static string Chinese
        {
            get
            {
                return ResourceManager.GetString("Chinese", resourceCulture);
            }
        }

        internal static string ChineseTaiwan
        {
            get
            {
                return ResourceManager.GetString("ChineseTaiwan", resourceCulture);
            }
        }

        internal static string ClassicServer
        {
            get
            {
                return ResourceManager.GetString("ClassicServer", resourceCulture);
            }
        }

        internal static string ClickAndDragTheLeftMouseButtonToTheDesiredLocation
        {
            get
            {
                return ResourceManager.GetString("ClickAndDragTheLeftMouseButtonToTheDesiredLocation", resourceCulture);
            }
        }

        internal static string ClickHereForGameUsers
        {
            get
            {
                return ResourceManager.GetString("ClickHereForGameUsers", resourceCulture);
            }
        }

        internal static string ClickTheRegisterNewAccountButtonToRegisterMultiplayerAccount
        {
            get
            {
                return ResourceManager.GetString("ClickTheRegisterNewAccountButtonToRegisterMultiplayerAccount", resourceCulture);
            }
        }

        internal static string ClickToPlayPleaseSelectMultiplayerAccount
        {
            get
            {
                return ResourceManager.GetString("ClickToPlayPleaseSelectMultiplayerAccount", resourceCulture);
            }
        }

        internal static string ClickToReinstallPURPLEAndSendProblemDiagnosis
        {
            get
            {
                return ResourceManager.GetString("ClickToReinstallPURPLEAndSendProblemDiagnosis", resourceCulture);
            }
        }

        internal static string CloneServer
        {
            get
            {
                return ResourceManager.GetString("CloneServer", resourceCulture);
            }
        }

        internal static string CloseWithRemainingTime
        {
            get
            {
                return ResourceManager.GetString("CloseWithRemainingTime", resourceCulture);
            }
        }

        internal static string CloudSyncErrorRetryMessage
        {
            get
            {
                return ResourceManager.GetString("CloudSyncErrorRetryMessage", resourceCulture);
            }
        }

        internal static string CommunityContentLabel
        {
            get
            {
                return ResourceManager.GetString("CommunityContentLabel", resourceCulture);
            }
        }

        internal static string ComparingGameFiles
        {
            get
            {
                return ResourceManager.GetString("ComparingGameFiles", resourceCulture);
            }
        }

        internal static string Complete
        {
            get
            {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }

        internal static string Confirm
        {
            get
            {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }

        internal static string Connected
        {
            get
            {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }

        internal static string Connecting
        {
            get
            {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }

        internal static string ConnectingToTheUpdateServerPleaseWaitForAMoment
        {
            get
            {
                return ResourceManager.GetString("ConnectingToTheUpdateServerPleaseWaitForAMoment", resourceCulture);
            }
        }

        internal static string ControlAllNotificationsIncludingPurpletalkGameNewsAndSystem
        {
            get
            {
                return ResourceManager.GetString("ControlAllNotificationsIncludingPurpletalkGameNewsAndSystem", resourceCulture);
            }
        }

        internal static string ControlPanelAddRemovePrograms
        {
            get
            {
                return ResourceManager.GetString("ControlPanelAddRemovePrograms", resourceCulture);
            }
        }

        internal static string CookiePolicy
        {
            get
            {
                return ResourceManager.GetString("CookiePolicy", resourceCulture);
            }
        }

        internal static string CouldNotGetSettingInformation
        {
            get
            {
                return ResourceManager.GetString("CouldNotGetSettingInformation", resourceCulture);
            }
        }

        internal static string CouldNotGetSettingInformationTryAgain
        {
            get
            {
                return ResourceManager.GetString("CouldNotGetSettingInformationTryAgain", resourceCulture);
            }
        }

        internal static string Coupon
        {
            get
            {
                return ResourceManager.GetString("Coupon", resourceCulture);
            }
        }

        internal static string CouponBox
        {
            get
            {
                return ResourceManager.GetString("CouponBox", resourceCulture);
            }
        }

        internal static string CreateAShortcutOnTheDesktop
        {
            get
            {
                return ResourceManager.GetString("CreateAShortcutOnTheDesktop", resourceCulture);
            }
        }

        internal static string CredentialChangedMessage
        {
            get
            {
                return ResourceManager.GetString("CredentialChangedMessage", resourceCulture);
            }
        }

        internal static string DataStoredInTheCloudAndPCDataDoNotMatch
        {
            get
            {
                return ResourceManager.GetString("DataStoredInTheCloudAndPCDataDoNotMatch", resourceCulture);
            }
        }

        internal static string Delete
        {
            get
            {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        internal static string DeleteAll
        {
            get
            {
                return ResourceManager.GetString("DeleteAll", resourceCulture);
            }
        }

        internal static string DeleteItAfterPurpleOnStreamingEnds
        {
            get
            {
                return ResourceManager.GetString("DeleteItAfterPurpleOnStreamingEnds", resourceCulture);
            }
        }

        internal static string DeviceInformation
        {
            get
            {
                return ResourceManager.GetString("DeviceInformation", resourceCulture);
            }
        }

        internal static string DiagnosingTheProblem
        {
            get
            {
                return ResourceManager.GetString("DiagnosingTheProblem", resourceCulture);
            }
        }

        internal static string DiskFullGameUpdate
        {
            get
            {
                return ResourceManager.GetString("DiskFullGameUpdate", resourceCulture);
            }
        }

        internal static string DiskUsage
        {
            get
            {
                return ResourceManager.GetString("DiskUsage", resourceCulture);
            }
        }

        internal static string DisplaysCurrentlyConnectedDevicesUpTo4GamepadsCanBeDisplayed
        {
            get
            {
                return ResourceManager.GetString("DisplaysCurrentlyConnectedDevicesUpTo4GamepadsCanBeDisplayed", resourceCulture);
            }
        }

        internal static string DoesNotExistGameFile
        {
            get
            {
                return ResourceManager.GetString("DoesNotExistGameFile", resourceCulture);
            }
        }

        internal static string DonNotSeeItAgain
        {
            get
            {
                return ResourceManager.GetString("DonNotSeeItAgain", resourceCulture);
            }
        }

        internal static string DoNotApply
        {
            get
            {
                return ResourceManager.GetString("DoNotApply", resourceCulture);
            }
        }

        internal static string DoNotHaveAnAccount
        {
            get
            {
                return ResourceManager.GetString("DoNotHaveAnAccount", resourceCulture);
            }
        }

        internal static string DoNotSellMyPersonalData
        {
            get
            {
                return ResourceManager.GetString("DoNotSellMyPersonalData", resourceCulture);
            }
        }

        internal static string DoNotWatchToday
        {
            get
            {
                return ResourceManager.GetString("DoNotWatchToday", resourceCulture);
            }
        }

        internal static string DownloadErrorPleaseInstallTheLatestVersion
        {
            get
            {
                return ResourceManager.GetString("DownloadErrorPleaseInstallTheLatestVersion", resourceCulture);
            }
        }

        internal static string DownloadManagementLabel
        {
            get
            {
                return ResourceManager.GetString("DownloadManagementLabel", resourceCulture);
            }
        }

        internal static string DownloadRemainingTime
        {
            get
            {
                return ResourceManager.GetString("DownloadRemainingTime", resourceCulture);
            }
        }

        internal static string DoYouWantToDeleteAccount
        {
            get
            {
                return ResourceManager.GetString("DoYouWantToDeleteAccount", resourceCulture);
            }
        }

        internal static string DoYouWantToDeleteGame
        {
            get
            {
                return ResourceManager.GetString("DoYouWantToDeleteGame", resourceCulture);
            }
        }

        internal static string DoYouWantToDeleteGameBuild
        {
            get
            {
                return ResourceManager.GetString("DoYouWantToDeleteGameBuild", resourceCulture);
            }
        }

        internal static string DoYouWantToDeleteGameWithTitle
        {
            get
            {
                return ResourceManager.GetString("DoYouWantToDeleteGameWithTitle", resourceCulture);
            }
        }

        internal static string DoYouWantToSignInWithAnotherAccount
        {
            get
            {
                return ResourceManager.GetString("DoYouWantToSignInWithAnotherAccount", resourceCulture);
            }
        }

        internal static string EnableInputMapping
        {
            get
            {
                return ResourceManager.GetString("EnableInputMapping", resourceCulture);
            }
        }

        internal static string Ending
        {
            get
            {
                return ResourceManager.GetString("Ending", resourceCulture);
            }
        }

        internal static string EndOfService
        {
            get
            {
                return ResourceManager.GetString("EndOfService", resourceCulture);
            }
        }

        internal static string EndOfServiceGame
        {
            get
            {
                return ResourceManager.GetString("EndOfServiceGame", resourceCulture);
            }
        }

        internal static string EndStreamingMaintenance
        {
            get
            {
                return ResourceManager.GetString("EndStreamingMaintenance", resourceCulture);
            }
        }

        internal static string English
        {
            get
            {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }

        internal static string EnjoyInAWebBrowser
        {
            get
            {
                return ResourceManager.GetString("EnjoyInAWebBrowser", resourceCulture);
            }
        }

        internal static string Erratum
        {
            get
            {
                return ResourceManager.GetString("Erratum", resourceCulture);
            }
        }

        internal static string ErrorOccurred
        {
            get
            {
                return ResourceManager.GetString("ErrorOccurred", resourceCulture);
            }
        }

        internal static string ErrorOccurredToStartGame
        {
            get
            {
                return ResourceManager.GetString("ErrorOccurredToStartGame", resourceCulture);
            }
        }

        internal static string ErrorOccurredWhileCheckingGameFile
        {
            get
            {
                return ResourceManager.GetString("ErrorOccurredWhileCheckingGameFile", resourceCulture);
            }
        }

        internal static string ErrorOccurredWhileDownloadingGame
        {
            get
            {
                return ResourceManager.GetString("ErrorOccurredWhileDownloadingGame", resourceCulture);
            }
        }

        internal static string ErrorOccurredWhileUpdatingGame
        {
            get
            {
                return ResourceManager.GetString("ErrorOccurredWhileUpdatingGame", resourceCulture);
            }
        }

        internal static string ErrorReportDefaultContentMessage
        {
            get
            {
                return ResourceManager.GetString("ErrorReportDefaultContentMessage", resourceCulture);
            }
        }

        internal static string ErrorReportDescription
        {
            get
            {
                return ResourceManager.GetString("ErrorReportDescription", resourceCulture);
            }
        }

        internal static string ErrorReportFileDescription
        {
            get
            {
                return ResourceManager.GetString("ErrorReportFileDescription", resourceCulture);
            }
        }

        internal static string ErrorReportTitle
        {
            get
            {
                return ResourceManager.GetString("ErrorReportTitle", resourceCulture);
            }
        }

        internal static string ErrorReportWarningMessage
        {
            get
            {
                return ResourceManager.GetString("ErrorReportWarningMessage", resourceCulture);
            }
        }

        internal static string Eula
        {
            get
            {
                return ResourceManager.GetString("Eula", resourceCulture);
            }
        }

        internal static string EULAAgreementFailed
        {
            get
            {
                return ResourceManager.GetString("EULAAgreementFailed", resourceCulture);
            }
        }

        internal static string Europe
        {
            get
            {
                return ResourceManager.GetString("Europe", resourceCulture);
            }
        }

        internal static string ExecutionFailed
        {
            get
            {
                return ResourceManager.GetString("ExecutionFailed", resourceCulture);
            }
        }

        internal static string Exit
        {
            get
            {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }

        internal static string ExitGame
        {
            get
            {
                return ResourceManager.GetString("ExitGame", resourceCulture);
            }
        }

        internal static string Exiting
        {
            get
            {
                return ResourceManager.GetString("Exiting", resourceCulture);
            }
        }

        internal static string ExitPurple
        {
            get
            {
                return ResourceManager.GetString("ExitPurple", resourceCulture);
            }
        }

        internal static string ExitWithRemainingTime
        {
            get
            {
                return ResourceManager.GetString("ExitWithRemainingTime", resourceCulture);
            }
        }

        internal static string Facebook
        {
            get
            {
                return ResourceManager.GetString("Facebook", resourceCulture);
            }
        }

        internal static string FailConnectingUpdateSystem
        {
            get
            {
                return ResourceManager.GetString("FailConnectingUpdateSystem", resourceCulture);
            }
        }

        internal static string FailedGameCheckFiles
        {
            get
            {
                return ResourceManager.GetString("FailedGameCheckFiles", resourceCulture);
            }
        }

        internal static string FailedGameInstall
        {
            get
            {
                return ResourceManager.GetString("FailedGameInstall", resourceCulture);
            }
        }

        internal static string FailedGameUpdate
        {
            get
            {
                return ResourceManager.GetString("FailedGameUpdate", resourceCulture);
            }
        }

        internal static string FailedGameUpdateServer
        {
            get
            {
                return ResourceManager.GetString("FailedGameUpdateServer", resourceCulture);
            }
        }

        internal static string FailedMetaDataGameUpdate
        {
            get
            {
                return ResourceManager.GetString("FailedMetaDataGameUpdate", resourceCulture);
            }
        }

        internal static string FailedModuleUpdate
        {
            get
            {
                return ResourceManager.GetString("FailedModuleUpdate", resourceCulture);
            }
        }

        internal static string FailedToDownloadTheLatestEULA
        {
            get
            {
                return ResourceManager.GetString("FailedToDownloadTheLatestEULA", resourceCulture);
            }
        }

        internal static string FailedVerifyAccountInformation
        {
            get
            {
                return ResourceManager.GetString("FailedVerifyAccountInformation", resourceCulture);
            }
        }

        internal static string FailedVerifyAuthInfoTryAgain
        {
            get
            {
                return ResourceManager.GetString("FailedVerifyAuthInfoTryAgain", resourceCulture);
            }
        }

        internal static string FailToPreRequirementPackageInstallingMessage
        {
            get
            {
                return ResourceManager.GetString("FailToPreRequirementPackageInstallingMessage", resourceCulture);
            }
        }

        internal static string Faq
        {
            get
            {
                return ResourceManager.GetString("Faq", resourceCulture);
            }
        }

        internal static string FileCheckAndGameSettings
        {
            get
            {
                return ResourceManager.GetString("FileCheckAndGameSettings", resourceCulture);
            }
        }

        internal static string FileMismatch
        {
            get
            {
                return ResourceManager.GetString("FileMismatch", resourceCulture);
            }
        }

        internal static string FileRecoveryComplete
        {
            get
            {
                return ResourceManager.GetString("FileRecoveryComplete", resourceCulture);
            }
        }

        internal static string FindAccount
        {
            get
            {
                return ResourceManager.GetString("FindAccount", resourceCulture);
            }
        }

        internal static string FindGameInTheStore
        {
            get
            {
                return ResourceManager.GetString("FindGameInTheStore", resourceCulture);
            }
        }

        internal static string FindPassword
        {
            get
            {
                return ResourceManager.GetString("FindPassword", resourceCulture);
            }
        }

        internal static string FinishUpdateApp
        {
            get
            {
                return ResourceManager.GetString("FinishUpdateApp", resourceCulture);
            }
        }

        internal static string FirstRequiredFileUpdating
        {
            get
            {
                return ResourceManager.GetString("FirstRequiredFileUpdating", resourceCulture);
            }
        }

        internal static string FiveCountriesInSoutheastAsia
        {
            get
            {
                return ResourceManager.GetString("FiveCountriesInSoutheastAsia", resourceCulture);
            }
        }

        internal static string FreeBoardLabel
        {
            get
            {
                return ResourceManager.GetString("FreeBoardLabel", resourceCulture);
            }
        }

        internal static string French
        {
            get
            {
                return ResourceManager.GetString("French", resourceCulture);
            }
        }

        internal static string FromCloudToPC
        {
            get
            {
                return ResourceManager.GetString("FromCloudToPC", resourceCulture);
            }
        }

        internal static string FromPCToCloud
        {
            get
            {
                return ResourceManager.GetString("FromPCToCloud", resourceCulture);
            }
        }

        internal static string FullUpdate
        {
            get
            {
                return ResourceManager.GetString("FullUpdate", resourceCulture);
            }
        }

        internal static string Function
        {
            get
            {
                return ResourceManager.GetString("Function", resourceCulture);
            }
        }

        internal static string GameBlockedContactPCCafeOwner
        {
            get
            {
                return ResourceManager.GetString("GameBlockedContactPCCafeOwner", resourceCulture);
            }
        }

        internal static string GameBuild
        {
            get
            {
                return ResourceManager.GetString("GameBuild", resourceCulture);
            }
        }

        internal static string GameBuildUninstallFailed
        {
            get
            {
                return ResourceManager.GetString("GameBuildUninstallFailed", resourceCulture);
            }
        }

        internal static string GameCanBePlayedButPURPLECannotBeUsedNormally
        {
            get
            {
                return ResourceManager.GetString("GameCanBePlayedButPURPLECannotBeUsedNormally", resourceCulture);
            }
        }

        internal static string GameCanBeRunAfterCompletingRequiredUpdates
        {
            get
            {
                return ResourceManager.GetString("GameCanBeRunAfterCompletingRequiredUpdates", resourceCulture);
            }
        }

        internal static string GameCanBeRunAfterFileApplicationIsComplete
        {
            get
            {
                return ResourceManager.GetString("GameCanBeRunAfterFileApplicationIsComplete", resourceCulture);
            }
        }

        internal static string GameCanRun
        {
            get
            {
                return ResourceManager.GetString("GameCanRun", resourceCulture);
            }
        }

        internal static string GameCheckFiles
        {
            get
            {
                return ResourceManager.GetString("GameCheckFiles", resourceCulture);
            }
        }

        internal static string GameDataSavedOnYourPCWillBeOverwrittenInTheCloud
        {
            get
            {
                return ResourceManager.GetString("GameDataSavedOnYourPCWillBeOverwrittenInTheCloud", resourceCulture);
            }
        }

        internal static string GameDataSavedOnYourPCWillBeOverwrittenOnPC
        {
            get
            {
                return ResourceManager.GetString("GameDataSavedOnYourPCWillBeOverwrittenOnPC", resourceCulture);
            }
        }

        internal static string GameDataWillNotBeSavedToTheCloudIfYouChangeYourAccount
        {
            get
            {
                return ResourceManager.GetString("GameDataWillNotBeSavedToTheCloudIfYouChangeYourAccount", resourceCulture);
            }
        }

        internal static string GameDataWillNotBeSavedToTheCloudWhenYouQuitPURPLE
        {
            get
            {
                return ResourceManager.GetString("GameDataWillNotBeSavedToTheCloudWhenYouQuitPURPLE", resourceCulture);
            }
        }

        internal static string GameExposureOrder
        {
            get
            {
                return ResourceManager.GetString("GameExposureOrder", resourceCulture);
            }
        }

        internal static string GameFileCleaning
        {
            get
            {
                return ResourceManager.GetString("GameFileCleaning", resourceCulture);
            }
        }

        internal static string GameInstallation
        {
            get
            {
                return ResourceManager.GetString("GameInstallation", resourceCulture);
            }
        }

        internal static string GameInstallPath
        {
            get
            {
                return ResourceManager.GetString("GameInstallPath", resourceCulture);
            }
        }

        internal static string GameLanguage
        {
            get
            {
                return ResourceManager.GetString("GameLanguage", resourceCulture);
            }
        }

        internal static string GameLanguageTooltip1
        {
            get
            {
                return ResourceManager.GetString("GameLanguageTooltip1", resourceCulture);
            }
        }

        internal static string GameListIsTemporarilyUnavailable
        {
            get
            {
                return ResourceManager.GetString("GameListIsTemporarilyUnavailable", resourceCulture);
            }
        }

        internal static string GameNewsNotification
        {
            get
            {
                return ResourceManager.GetString("GameNewsNotification", resourceCulture);
            }
        }

        internal static string GamePlayableButPURPLEServiceUnavailable
        {
            get
            {
                return ResourceManager.GetString("GamePlayableButPURPLEServiceUnavailable", resourceCulture);
            }
        }

        internal static string GameReinstallRequiredMessage
        {
            get
            {
                return ResourceManager.GetString("GameReinstallRequiredMessage", resourceCulture);
            }
        }

        internal static string GameRun
        {
            get
            {
                return ResourceManager.GetString("GameRun", resourceCulture);
            }
        }

        internal static string GameRunMode
        {
            get
            {
                return ResourceManager.GetString("GameRunMode", resourceCulture);
            }
        }

        internal static string GameRunning
        {
            get
            {
                return ResourceManager.GetString("GameRunning", resourceCulture);
            }
        }

        internal static string GameRunningEllipsis
        {
            get
            {
                return ResourceManager.GetString("GameRunningEllipsis", resourceCulture);
            }
        }

        internal static string GamesAvailableWithThisAccount
        {
            get
            {
                return ResourceManager.GetString("GamesAvailableWithThisAccount", resourceCulture);
            }
        }

        internal static string GameServiceTerms
        {
            get
            {
                return ResourceManager.GetString("GameServiceTerms", resourceCulture);
            }
        }

        internal static string GamesInDevelopmentLabel
        {
            get
            {
                return ResourceManager.GetString("GamesInDevelopmentLabel", resourceCulture);
            }
        }

        internal static string GamesInTestingLabel
        {
            get
            {
                return ResourceManager.GetString("GamesInTestingLabel", resourceCulture);
            }
        }

        internal static string GamesLinkedWithPurpleWorksAreOnlyAvailableInBetaVersion
        {
            get
            {
                return ResourceManager.GetString("GamesLinkedWithPurpleWorksAreOnlyAvailableInBetaVersion", resourceCulture);
            }
        }

        internal static string GameStreamingPlayServices
        {
            get
            {
                return ResourceManager.GetString("GameStreamingPlayServices", resourceCulture);
            }
        }

        internal static string GameTimeManagement
        {
            get
            {
                return ResourceManager.GetString("GameTimeManagement", resourceCulture);
            }
        }

        internal static string GameUninstallFailed
        {
            get
            {
                return ResourceManager.GetString("GameUninstallFailed", resourceCulture);
            }
        }

        internal static string GameUninstallPath
        {
            get
            {
                return ResourceManager.GetString("GameUninstallPath", resourceCulture);
            }
        }

        internal static string GameUpdate
        {
            get
            {
                return ResourceManager.GetString("GameUpdate", resourceCulture);
            }
        }

        internal static string GameUpdatingStarted
        {
            get
            {
                return ResourceManager.GetString("GameUpdatingStarted", resourceCulture);
            }
        }

        internal static string GenseiSuidokenPlus
        {
            get
            {
                return ResourceManager.GetString("GenseiSuidokenPlus", resourceCulture);
            }
        }

        internal static string German
        {
            get
            {
                return ResourceManager.GetString("German", resourceCulture);
            }
        }

        internal static string GNCJP
        {
            get
            {
                return ResourceManager.GetString("GNCJP", resourceCulture);
            }
        }

        internal static string GNCTW
        {
            get
            {
                return ResourceManager.GetString("GNCTW", resourceCulture);
            }
        }

        internal static string Google
        {
            get
            {
                return ResourceManager.GetString("Google", resourceCulture);
            }
        }

        internal static string HdEvo
        {
            get
            {
                return ResourceManager.GetString("HdEvo", resourceCulture);
            }
        }

        internal static string Here
        {
            get
            {
                return ResourceManager.GetString("Here", resourceCulture);
            }
        }

        internal static string Heroes
        {
            get
            {
                return ResourceManager.GetString("Heroes", resourceCulture);
            }
        }

        internal static string HorizonForbiddenWest
        {
            get
            {
                return ResourceManager.GetString("HorizonForbiddenWest", resourceCulture);
            }
        }

        internal static string HowToRemove
        {
            get
            {
                return ResourceManager.GetString("HowToRemove", resourceCulture);
            }
        }

        internal static string Hoyeon
        {
            get
            {
                return ResourceManager.GetString("Hoyeon", resourceCulture);
            }
        }

        internal static string Identification
        {
            get
            {
                return ResourceManager.GetString("Identification", resourceCulture);
            }
        }

        internal static string IdOrEmail
        {
            get
            {
                return ResourceManager.GetString("IdOrEmail", resourceCulture);
            }
        }

        internal static string IfDualShockSeriesGamepadIsNotRecognizedPleaseEnableThisOption
        {
            get
            {
                return ResourceManager.GetString("IfDualShockSeriesGamepadIsNotRecognizedPleaseEnableThisOption", resourceCulture);
            }
        }

        internal static string IfYouChangeTheGameExecutionModeItWillBeAppliedTheNextTimeYouLaunchTheGame
        {
            get
            {
                return ResourceManager.GetString("IfYouChangeTheGameExecutionModeItWillBeAppliedTheNextTimeYouLaunchTheGame", resourceCulture);
            }
        }

        internal static string IfYouRestartPURPLEYouWillHaveTheLatestVersion
        {
            get
            {
                return ResourceManager.GetString("IfYouRestartPURPLEYouWillHaveTheLatestVersion", resourceCulture);
            }
        }

        internal static string IfYouRunTheGameNowPreviouslyPlayedGameSettingsAndInformationWillBeLost
        {
            get
            {
                return ResourceManager.GetString("IfYouRunTheGameNowPreviouslyPlayedGameSettingsAndInformationWillBeLost", resourceCulture);
            }
        }

        internal static string IfYouRunTheGameNowTheGameYouArePlayingWillEnd
        {
            get
            {
                return ResourceManager.GetString("IfYouRunTheGameNowTheGameYouArePlayingWillEnd", resourceCulture);
            }
        }

        internal static string ImageFiles
        {
            get
            {
                return ResourceManager.GetString("ImageFiles", resourceCulture);
            }
        }

        internal static string ImpactOnOtherPrograms
        {
            get
            {
                return ResourceManager.GetString("ImpactOnOtherPrograms", resourceCulture);
            }
        }

        internal static string Indonesian
        {
            get
            {
                return ResourceManager.GetString("Indonesian", resourceCulture);
            }
        }

        internal static string Install
        {
            get
            {
                return ResourceManager.GetString("Install", resourceCulture);
            }
        }

        internal static string Installation
        {
            get
            {
                return ResourceManager.GetString("Installation", resourceCulture);
            }
        }

        internal static string InstallationLocation
        {
            get
            {
                return ResourceManager.GetString("InstallationLocation", resourceCulture);
            }
        }

        internal static string InstalledGamesLabel
        {
            get
            {
                return ResourceManager.GetString("InstalledGamesLabel", resourceCulture);
            }
        }

        internal static string InstallGamesToTrackYourProgress
        {
            get
            {
                return ResourceManager.GetString("InstallGamesToTrackYourProgress", resourceCulture);
            }
        }

        internal static string Installing
        {
            get
            {
                return ResourceManager.GetString("Installing", resourceCulture);
            }
        }

        internal static string InstallScriptExecuting
        {
            get
            {
                return ResourceManager.GetString("InstallScriptExecuting", resourceCulture);
            }
        }

        internal static string InternetCafeAdditionalText
        {
            get
            {
                return ResourceManager.GetString("InternetCafeAdditionalText", resourceCulture);
            }
        }

        internal static string InvalidFileHashCheckFilesError
        {
            get
            {
                return ResourceManager.GetString("InvalidFileHashCheckFilesError", resourceCulture);
            }
        }

        internal static string InvalidFileHashGameUpdate
        {
            get
            {
                return ResourceManager.GetString("InvalidFileHashGameUpdate", resourceCulture);
            }
        }

        internal static string InvalidFileHashSelfUpdateError
        {
            get
            {
                return ResourceManager.GetString("InvalidFileHashSelfUpdateError", resourceCulture);
            }
        }

        internal static string InvalidPurpleHashFiles
        {
            get
            {
                return ResourceManager.GetString("InvalidPurpleHashFiles", resourceCulture);
            }
        }

        internal static string Italian
        {
            get
            {
                return ResourceManager.GetString("Italian", resourceCulture);
            }
        }

        internal static string ItIsRunningInBeta
        {
            get
            {
                return ResourceManager.GetString("ItIsRunningInBeta", resourceCulture);
            }
        }

        internal static string JanryumonM
        {
            get
            {
                return ResourceManager.GetString("JanryumonM", resourceCulture);
            }
        }

        internal static string Japanese
        {
            get
            {
                return ResourceManager.GetString("Japanese", resourceCulture);
            }
        }

        internal static string JOURNEY
        {
            get
            {
                return ResourceManager.GetString("JOURNEY", resourceCulture);
            }
        }

        internal static string KeepingLoggedIn
        {
            get
            {
                return ResourceManager.GetString("KeepingLoggedIn", resourceCulture);
            }
        }

        internal static string KickByOtherPCRunAsSameGame
        {
            get
            {
                return ResourceManager.GetString("KickByOtherPCRunAsSameGame", resourceCulture);
            }
        }

        internal static string Korean
        {
            get
            {
                return ResourceManager.GetString("Korean", resourceCulture);
            }
        }

        internal static string LastModified
        {
            get
            {
                return ResourceManager.GetString("LastModified", resourceCulture);
            }
        }

        internal static string LastPlay
        {
            get
            {
                return ResourceManager.GetString("LastPlay", resourceCulture);
            }
        }

        internal static string LatestVersion
        {
            get
            {
                return ResourceManager.GetString("LatestVersion", resourceCulture);
            }
        }

        internal static string LearnMore
        {
            get
            {
                return ResourceManager.GetString("LearnMore", resourceCulture);
            }
        }

        internal static string LeaveOpen
        {
            get
            {
                return ResourceManager.GetString("LeaveOpen", resourceCulture);
            }
        }

        internal static string LeftBottom
        {
            get
            {
                return ResourceManager.GetString("LeftBottom", resourceCulture);
            }
        }

        internal static string LeftTop
        {
            get
            {
                return ResourceManager.GetString("LeftTop", resourceCulture);
            }
        }

        internal static string Line
        {
            get
            {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }

        internal static string Lineage
        {
            get
            {
                return ResourceManager.GetString("Lineage", resourceCulture);
            }
        }

        internal static string Lineage2
        {
            get
            {
                return ResourceManager.GetString("Lineage2", resourceCulture);
            }
        }

        internal static string Lineage2M
        {
            get
            {
                return ResourceManager.GetString("Lineage2M", resourceCulture);
            }
        }

        internal static string LINEAGECLASSIC
        {
            get
            {
                return ResourceManager.GetString("LINEAGECLASSIC", resourceCulture);
            }
        }

        internal static string LineageM
        {
            get
            {
                return ResourceManager.GetString("LineageM", resourceCulture);
            }
        }

        internal static string LineageW
        {
            get
            {
                return ResourceManager.GetString("LineageW", resourceCulture);
            }
        }

        internal static string Live
        {
            get
            {
                return ResourceManager.GetString("Live", resourceCulture);
            }
        }

        internal static string LiveServer
        {
            get
            {
                return ResourceManager.GetString("LiveServer", resourceCulture);
            }
        }

        internal static string LiveWorld
        {
            get
            {
                return ResourceManager.GetString("LiveWorld", resourceCulture);
            }
        }

        internal static string LobbyLabel
        {
            get
            {
                return ResourceManager.GetString("LobbyLabel", resourceCulture);
            }
        }

        internal static string LoginErrorMulticredentialDormantUserSystemError
        {
            get
            {
                return ResourceManager.GetString("LoginErrorMulticredentialDormantUserSystemError", resourceCulture);
            }
        }

        internal static string LogInToYourAccountToPlayMultiplayer
        {
            get
            {
                return ResourceManager.GetString("LogInToYourAccountToPlayMultiplayer", resourceCulture);
            }
        }

        internal static string LogInWithBrowser
        {
            get
            {
                return ResourceManager.GetString("LogInWithBrowser", resourceCulture);
            }
        }

        internal static string LoginWithEmail
        {
            get
            {
                return ResourceManager.GetString("LoginWithEmail", resourceCulture);
            }
        }

        internal static string LoginWithIDorEmail
        {
            get
            {
                return ResourceManager.GetString("LoginWithIDorEmail", resourceCulture);
            }
        }

        internal static string LoginWithOtherCountryOrRegionAccountHelp
        {
            get
            {
                return ResourceManager.GetString("LoginWithOtherCountryOrRegionAccountHelp", resourceCulture);
            }
        }

        internal static string LoginWithPhoneNumber
        {
            get
            {
                return ResourceManager.GetString("LoginWithPhoneNumber", resourceCulture);
            }
        }

        internal static string LogInWithQrCode
        {
            get
            {
                return ResourceManager.GetString("LogInWithQrCode", resourceCulture);
            }
        }

        internal static string LogOut
        {
            get
            {
                return ResourceManager.GetString("LogOut", resourceCulture);
            }
        }

        internal static string LogOutOnlyTheAccountThatIsCurrentlyLoggedIn
        {
            get
            {
                return ResourceManager.GetString("LogOutOnlyTheAccountThatIsCurrentlyLoggedIn", resourceCulture);
            }
        }

        internal static string LookAroundStore
        {
            get
            {
                return ResourceManager.GetString("LookAroundStore", resourceCulture);
            }
        }

        internal static string LostSword
        {
            get
            {
                return ResourceManager.GetString("LostSword", resourceCulture);
            }
        }

        internal static string LoungeLabel
        {
            get
            {
                return ResourceManager.GetString("LoungeLabel", resourceCulture);
            }
        }

        internal static string LoveBeat
        {
            get
            {
                return ResourceManager.GetString("LoveBeat", resourceCulture);
            }
        }

        internal static string Maintenance
        {
            get
            {
                return ResourceManager.GetString("Maintenance", resourceCulture);
            }
        }

        internal static string MaintenanceDefaultMessage
        {
            get
            {
                return ResourceManager.GetString("MaintenanceDefaultMessage", resourceCulture);
            }
        }

        internal static string MaintenanceMessage
        {
            get
            {
                return ResourceManager.GetString("MaintenanceMessage", resourceCulture);
            }
        }

        internal static string MaintenanceNotificationSettingGuidance
        {
            get
            {
                return ResourceManager.GetString("MaintenanceNotificationSettingGuidance", resourceCulture);
            }
        }

        internal static string MaintenanceNotiMessage
        {
            get
            {
                return ResourceManager.GetString("MaintenanceNotiMessage", resourceCulture);
            }
        }

        internal static string MaxConcurrentGamesMayVaryByPerformanc
        {
            get
            {
                return ResourceManager.GetString("MaxConcurrentGamesMayVaryByPerformanc", resourceCulture);
            }
        }

        internal static string MegaBytePerSecond
        {
            get
            {
                return ResourceManager.GetString("MegaBytePerSecond", resourceCulture);
            }
        }

        internal static string MergedFilesCount
        {
            get
            {
                return ResourceManager.GetString("MergedFilesCount", resourceCulture);
            }
        }

        internal static string Minimize
        {
            get
            {
                return ResourceManager.GetString("Minimize", resourceCulture);
            }
        }

        internal static string Modify
        {
            get
            {
                return ResourceManager.GetString("Modify", resourceCulture);
            }
        }

        internal static string ModifyInstallationPath
        {
            get
            {
                return ResourceManager.GetString("ModifyInstallationPath", resourceCulture);
            }
        }

        internal static string MultiChargeLimitExceeded
        {
            get
            {
                return ResourceManager.GetString("MultiChargeLimitExceeded", resourceCulture);
            }
        }

        internal static string Multiplay
        {
            get
            {
                return ResourceManager.GetString("Multiplay", resourceCulture);
            }
        }

        internal static string MultiplayAccountManagement
        {
            get
            {
                return ResourceManager.GetString("MultiplayAccountManagement", resourceCulture);
            }
        }

        internal static string MultiplayerAccountCountLimit
        {
            get
            {
                return ResourceManager.GetString("MultiplayerAccountCountLimit", resourceCulture);
            }
        }

        internal static string MyGameLabel
        {
            get
            {
                return ResourceManager.GetString("MyGameLabel", resourceCulture);
            }
        }

        internal static string MyPage
        {
            get
            {
                return ResourceManager.GetString("MyPage", resourceCulture);
            }
        }

        internal static string NCS
        {
            get
            {
                return ResourceManager.GetString("NCS", resourceCulture);
            }
        }

        internal static string NCVID
        {
            get
            {
                return ResourceManager.GetString("NCVID", resourceCulture);
            }
        }

        internal static string NCVMY
        {
            get
            {
                return ResourceManager.GetString("NCVMY", resourceCulture);
            }
        }

        internal static string NCVPH
        {
            get
            {
                return ResourceManager.GetString("NCVPH", resourceCulture);
            }
        }

        internal static string NCVSG
        {
            get
            {
                return ResourceManager.GetString("NCVSG", resourceCulture);
            }
        }

        internal static string NCVTH
        {
            get
            {
                return ResourceManager.GetString("NCVTH", resourceCulture);
            }
        }

        internal static string NCVVN
        {
            get
            {
                return ResourceManager.GetString("NCVVN", resourceCulture);
            }
        }

        internal static string NeedDiskSpace
        {
            get
            {
                return ResourceManager.GetString("NeedDiskSpace", resourceCulture);
            }
        }

        internal static string NeedParentalConsent
        {
            get
            {
                return ResourceManager.GetString("NeedParentalConsent", resourceCulture);
            }
        }

        internal static string NeedReconfirmingAuthPleaseSignInAgain
        {
            get
            {
                return ResourceManager.GetString("NeedReconfirmingAuthPleaseSignInAgain", resourceCulture);
            }
        }

        internal static string NeedRestartToClearCache
        {
            get
            {
                return ResourceManager.GetString("NeedRestartToClearCache", resourceCulture);
            }
        }

        internal static string NeedsCheckConfig
        {
            get
            {
                return ResourceManager.GetString("NeedsCheckConfig", resourceCulture);
            }
        }

        internal static string NeedsCheckFiles
        {
            get
            {
                return ResourceManager.GetString("NeedsCheckFiles", resourceCulture);
            }
        }

        internal static string NeedToDiagnoseTheProblem
        {
            get
            {
                return ResourceManager.GetString("NeedToDiagnoseTheProblem", resourceCulture);
            }
        }

        internal static string NeedToUpdateAfterGameEnds
        {
            get
            {
                return ResourceManager.GetString("NeedToUpdateAfterGameEnds", resourceCulture);
            }
        }

        internal static string NeedUpdate
        {
            get
            {
                return ResourceManager.GetString("NeedUpdate", resourceCulture);
            }
        }

        internal static string NetworkConnectionError
        {
            get
            {
                return ResourceManager.GetString("NetworkConnectionError", resourceCulture);
            }
        }

        internal static string NetworkErrorTryRestart
        {
            get
            {
                return ResourceManager.GetString("NetworkErrorTryRestart", resourceCulture);
            }
        }

        internal static string NetworkUpdateError
        {
            get
            {
                return ResourceManager.GetString("NetworkUpdateError", resourceCulture);
            }
        }

        internal static string NewsLabel
        {
            get
            {
                return ResourceManager.GetString("NewsLabel", resourceCulture);
            }
        }

        internal static string Next
        {
            get
            {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }

        internal static string Nintendo
        {
            get
            {
                return ResourceManager.GetString("Nintendo", resourceCulture);
            }
        }

        internal static string NintendoAccountPpidLoginFailed
        {
            get
            {
                return ResourceManager.GetString("NintendoAccountPpidLoginFailed", resourceCulture);
            }
        }

        internal static string NoAccountToPlay
        {
            get
            {
                return ResourceManager.GetString("NoAccountToPlay", resourceCulture);
            }
        }

        internal static string None
        {
            get
            {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        internal static string NonRealNameAccountPleaseIdentification
        {
            get
            {
                return ResourceManager.GetString("NonRealNameAccountPleaseIdentification", resourceCulture);
            }
        }

        internal static string NormalizeQuickly
        {
            get
            {
                return ResourceManager.GetString("NormalizeQuickly", resourceCulture);
            }
        }

        internal static string NorthAmerica
        {
            get
            {
                return ResourceManager.GetString("NorthAmerica", resourceCulture);
            }
        }

        internal static string NotApplyInternetCafePremiumBenefit
        {
            get
            {
                return ResourceManager.GetString("NotApplyInternetCafePremiumBenefit", resourceCulture);
            }
        }

        internal static string NotificationPosition
        {
            get
            {
                return ResourceManager.GetString("NotificationPosition", resourceCulture);
            }
        }

        internal static string NowOnAir
        {
            get
            {
                return ResourceManager.GetString("NowOnAir", resourceCulture);
            }
        }

        internal static string NPSystemError
        {
            get
            {
                return ResourceManager.GetString("NPSystemError", resourceCulture);
            }
        }

        internal static string OnlyAccountsWithTheSameCountryInformationCanRegister
        {
            get
            {
                return ResourceManager.GetString("OnlyAccountsWithTheSameCountryInformationCanRegister", resourceCulture);
            }
        }

        internal static string OnlyL2MGamesAreAvailablePleaseSelectGlobalToPlayOtherGames
        {
            get
            {
                return ResourceManager.GetString("OnlyL2MGamesAreAvailablePleaseSelectGlobalToPlayOtherGames", resourceCulture);
            }
        }

        internal static string OnlyNumericKeys0to1CharacterKeysAtoZFunctionKeysF1toF12CanBeUsed
        {
            get
            {
                return ResourceManager.GetString("OnlyNumericKeys0to1CharacterKeysAtoZFunctionKeysF1toF12CanBeUsed", resourceCulture);
            }
        }

        internal static string OpenFileCheckFilesError
        {
            get
            {
                return ResourceManager.GetString("OpenFileCheckFilesError", resourceCulture);
            }
        }

        internal static string OpenFileGameUpdateError
        {
            get
            {
                return ResourceManager.GetString("OpenFileGameUpdateError", resourceCulture);
            }
        }

        internal static string OpenFileSelfUpdateError
        {
            get
            {
                return ResourceManager.GetString("OpenFileSelfUpdateError", resourceCulture);
            }
        }

        internal static string OpenSourceLicense
        {
            get
            {
                return ResourceManager.GetString("OpenSourceLicense", resourceCulture);
            }
        }

        internal static string Overlay
        {
            get
            {
                return ResourceManager.GetString("Overlay", resourceCulture);
            }
        }

        internal static string PaidGameExecutionMayBeRestrictedNotice
        {
            get
            {
                return ResourceManager.GetString("PaidGameExecutionMayBeRestrictedNotice", resourceCulture);
            }
        }

        internal static string Panthera
        {
            get
            {
                return ResourceManager.GetString("Panthera", resourceCulture);
            }
        }

        internal static string ParentalConsent
        {
            get
            {
                return ResourceManager.GetString("ParentalConsent", resourceCulture);
            }
        }

        internal static string Password
        {
            get
            {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        internal static string Pause
        {
            get
            {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }

        internal static string Paused
        {
            get
            {
                return ResourceManager.GetString("Paused", resourceCulture);
            }
        }

        internal static string Pausing
        {
            get
            {
                return ResourceManager.GetString("Pausing", resourceCulture);
            }
        }

        internal static string PcBangPremiumBenefitProcessFailedRetry
        {
            get
            {
                return ResourceManager.GetString("PcBangPremiumBenefitProcessFailedRetry", resourceCulture);
            }
        }

        internal static string PcPackageGameTerms
        {
            get
            {
                return ResourceManager.GetString("PcPackageGameTerms", resourceCulture);
            }
        }

        internal static string PhoneNumberLogin
        {
            get
            {
                return ResourceManager.GetString("PhoneNumberLogin", resourceCulture);
            }
        }

        internal static string Play32BitClient
        {
            get
            {
                return ResourceManager.GetString("Play32BitClient", resourceCulture);
            }
        }

        internal static string Play64BitClient
        {
            get
            {
                return ResourceManager.GetString("Play64BitClient", resourceCulture);
            }
        }

        internal static string PlayChatAndLiveInOnePlace
        {
            get
            {
                return ResourceManager.GetString("PlayChatAndLiveInOnePlace", resourceCulture);
            }
        }

        internal static string PlayingGame
        {
            get
            {
                return ResourceManager.GetString("PlayingGame", resourceCulture);
            }
        }

        internal static string PlayingOnPcName
        {
            get
            {
                return ResourceManager.GetString("PlayingOnPcName", resourceCulture);
            }
        }

        internal static string PlayingToStream
        {
            get
            {
                return ResourceManager.GetString("PlayingToStream", resourceCulture);
            }
        }

        internal static string PleaseAgreeEula
        {
            get
            {
                return ResourceManager.GetString("PleaseAgreeEula", resourceCulture);
            }
        }

        internal static string PleaseAgreePcPackageGameTerms
        {
            get
            {
                return ResourceManager.GetString("PleaseAgreePcPackageGameTerms", resourceCulture);
            }
        }

        internal static string PleaseAgreeTermsOfServiceBeforeUsing
        {
            get
            {
                return ResourceManager.GetString("PleaseAgreeTermsOfServiceBeforeUsing", resourceCulture);
            }
        }

        internal static string PleaseCheckAccountPermission
        {
            get
            {
                return ResourceManager.GetString("PleaseCheckAccountPermission", resourceCulture);
            }
        }

        internal static string PleaseCheckAppleAccount
        {
            get
            {
                return ResourceManager.GetString("PleaseCheckAppleAccount", resourceCulture);
            }
        }

        internal static string PleaseCheckGameTimeManagement
        {
            get
            {
                return ResourceManager.GetString("PleaseCheckGameTimeManagement", resourceCulture);
            }
        }

        internal static string PleaseCheckTheFaq
        {
            get
            {
                return ResourceManager.GetString("PleaseCheckTheFaq", resourceCulture);
            }
        }

        internal static string PleaseCheckTheFaqAndTryUpdateAgain
        {
            get
            {
                return ResourceManager.GetString("PleaseCheckTheFaqAndTryUpdateAgain", resourceCulture);
            }
        }

        internal static string PleaseCheckYourAppleAccount
        {
            get
            {
                return ResourceManager.GetString("PleaseCheckYourAppleAccount", resourceCulture);
            }
        }

        internal static string PleaseCloseAllRunningGameBeforeProceeding
        {
            get
            {
                return ResourceManager.GetString("PleaseCloseAllRunningGameBeforeProceeding", resourceCulture);
            }
        }

        internal static string PleaseIdentification
        {
            get
            {
                return ResourceManager.GetString("PleaseIdentification", resourceCulture);
            }
        }

        internal static string PleaseInstallTheLatestVersionOfPurpleFromTheOfficialWebsite
        {
            get
            {
                return ResourceManager.GetString("PleaseInstallTheLatestVersionOfPurpleFromTheOfficialWebsite", resourceCulture);
            }
        }

        internal static string PleaseLogInFromYourBrowser
        {
            get
            {
                return ResourceManager.GetString("PleaseLogInFromYourBrowser", resourceCulture);
            }
        }

        internal static string PleaseProceedAfterCompletingTheRequiredPURPLEUpdate
        {
            get
            {
                return ResourceManager.GetString("PleaseProceedAfterCompletingTheRequiredPURPLEUpdate", resourceCulture);
            }
        }

        internal static string PleaseProceedAfterConfirmingThePURPLEVersion
        {
            get
            {
                return ResourceManager.GetString("PleaseProceedAfterConfirmingThePURPLEVersion", resourceCulture);
            }
        }

        internal static string PleaseProceedAfterGameCheckFiles
        {
            get
            {
                return ResourceManager.GetString("PleaseProceedAfterGameCheckFiles", resourceCulture);
            }
        }

        internal static string PleaseProceedAfterGameUpdate
        {
            get
            {
                return ResourceManager.GetString("PleaseProceedAfterGameUpdate", resourceCulture);
            }
        }

        internal static string PleaseRestartPurpleAndUpdateToTheLatestVersion
        {
            get
            {
                return ResourceManager.GetString("PleaseRestartPurpleAndUpdateToTheLatestVersion", resourceCulture);
            }
        }

        internal static string PleaseSelectALoginMethod
        {
            get
            {
                return ResourceManager.GetString("PleaseSelectALoginMethod", resourceCulture);
            }
        }

        internal static string PleaseSetUpAPurpleID
        {
            get
            {
                return ResourceManager.GetString("PleaseSetUpAPurpleID", resourceCulture);
            }
        }

        internal static string PleaseSetUpPurpleProfile
        {
            get
            {
                return ResourceManager.GetString("PleaseSetUpPurpleProfile", resourceCulture);
            }
        }

        internal static string PleaseSignInAgain
        {
            get
            {
                return ResourceManager.GetString("PleaseSignInAgain", resourceCulture);
            }
        }

        internal static string PleaseUseItAfterPurchasingTheGame
        {
            get
            {
                return ResourceManager.GetString("PleaseUseItAfterPurchasingTheGame", resourceCulture);
            }
        }

        internal static string PleaseWait
        {
            get
            {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }

        internal static string PleaseWaitAMomentToCompleteTheWorkInProgress
        {
            get
            {
                return ResourceManager.GetString("PleaseWaitAMomentToCompleteTheWorkInProgress", resourceCulture);
            }
        }

        internal static string PlzLoginInYourBrowser
        {
            get
            {
                return ResourceManager.GetString("PlzLoginInYourBrowser", resourceCulture);
            }
        }

        internal static string PointShopLabel
        {
            get
            {
                return ResourceManager.GetString("PointShopLabel", resourceCulture);
            }
        }

        internal static string Polish
        {
            get
            {
                return ResourceManager.GetString("Polish", resourceCulture);
            }
        }

        internal static string Portuguese
        {
            get
            {
                return ResourceManager.GetString("Portuguese", resourceCulture);
            }
        }

        internal static string PortugueseBrazil
        {
            get
            {
                return ResourceManager.GetString("PortugueseBrazil", resourceCulture);
            }
        }

        internal static string PreDownloadGame
        {
            get
            {
                return ResourceManager.GetString("PreDownloadGame", resourceCulture);
            }
        }

        internal static string PreInstallation
        {
            get
            {
                return ResourceManager.GetString("PreInstallation", resourceCulture);
            }
        }

        internal static string PreInstallationReservation
        {
            get
            {
                return ResourceManager.GetString("PreInstallationReservation", resourceCulture);
            }
        }

        internal static string PreInstallationReservationCompleted
        {
            get
            {
                return ResourceManager.GetString("PreInstallationReservationCompleted", resourceCulture);
            }
        }

        internal static string PreInstallationReservationFailed
        {
            get
            {
                return ResourceManager.GetString("PreInstallationReservationFailed", resourceCulture);
            }
        }

        internal static string PreInstalled
        {
            get
            {
                return ResourceManager.GetString("PreInstalled", resourceCulture);
            }
        }

        internal static string PreInstallMessage
        {
            get
            {
                return ResourceManager.GetString("PreInstallMessage", resourceCulture);
            }
        }

        internal static string PreInstallMessageWithoutOpenDate
        {
            get
            {
                return ResourceManager.GetString("PreInstallMessageWithoutOpenDate", resourceCulture);
            }
        }

        internal static string Preparing
        {
            get
            {
                return ResourceManager.GetString("Preparing", resourceCulture);
            }
        }

        internal static string PreparingToOpen
        {
            get
            {
                return ResourceManager.GetString("PreparingToOpen", resourceCulture);
            }
        }

        internal static string PreRegistration
        {
            get
            {
                return ResourceManager.GetString("PreRegistration", resourceCulture);
            }
        }

        internal static string PreRequirementInstallingButton
        {
            get
            {
                return ResourceManager.GetString("PreRequirementInstallingButton", resourceCulture);
            }
        }

        internal static string PreRequirementInstallingEllipsis
        {
            get
            {
                return ResourceManager.GetString("PreRequirementInstallingEllipsis", resourceCulture);
            }
        }

        internal static string PreRequirementRedirectionToFaqMessage
        {
            get
            {
                return ResourceManager.GetString("PreRequirementRedirectionToFaqMessage", resourceCulture);
            }
        }

        internal static string PressToEnterShortcut
        {
            get
            {
                return ResourceManager.GetString("PressToEnterShortcut", resourceCulture);
            }
        }

        internal static string PrivacyPolicy
        {
            get
            {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }

        internal static string PrivacyPolicyConsent
        {
            get
            {
                return ResourceManager.GetString("PrivacyPolicyConsent", resourceCulture);
            }
        }

        internal static string ProceedAfterUpdateIsFinished
        {
            get
            {
                return ResourceManager.GetString("ProceedAfterUpdateIsFinished", resourceCulture);
            }
        }

        internal static string Purchase
        {
            get
            {
                return ResourceManager.GetString("Purchase", resourceCulture);
            }
        }

        internal static string PurchasedGamesLabel
        {
            get
            {
                return ResourceManager.GetString("PurchasedGamesLabel", resourceCulture);
            }
        }

        internal static string PurchaseHistory
        {
            get
            {
                return ResourceManager.GetString("PurchaseHistory", resourceCulture);
            }
        }

        internal static string PurpleAppInstallationRequired
        {
            get
            {
                return ResourceManager.GetString("PurpleAppInstallationRequired", resourceCulture);
            }
        }

        internal static string PurpleBox
        {
            get
            {
                return ResourceManager.GetString("PurpleBox", resourceCulture);
            }
        }

        internal static string PurpleCloud
        {
            get
            {
                return ResourceManager.GetString("PurpleCloud", resourceCulture);
            }
        }

        internal static string PurpleCloudSettingIsOFF
        {
            get
            {
                return ResourceManager.GetString("PurpleCloudSettingIsOFF", resourceCulture);
            }
        }

        internal static string PurpleCloudSettingOFF
        {
            get
            {
                return ResourceManager.GetString("PurpleCloudSettingOFF", resourceCulture);
            }
        }

        internal static string PurpleDownload
        {
            get
            {
                return ResourceManager.GetString("PurpleDownload", resourceCulture);
            }
        }

        internal static string PurpleHide
        {
            get
            {
                return ResourceManager.GetString("PurpleHide", resourceCulture);
            }
        }

        internal static string PurpleID
        {
            get
            {
                return ResourceManager.GetString("PurpleID", resourceCulture);
            }
        }

        internal static string PURPLEIsUpdating
        {
            get
            {
                return ResourceManager.GetString("PURPLEIsUpdating", resourceCulture);
            }
        }

        internal static string PurpleLanguage
        {
            get
            {
                return ResourceManager.GetString("PurpleLanguage", resourceCulture);
            }
        }

        internal static string PurpleMobileApp
        {
            get
            {
                return ResourceManager.GetString("PurpleMobileApp", resourceCulture);
            }
        }

        internal static string PurpleOn
        {
            get
            {
                return ResourceManager.GetString("PurpleOn", resourceCulture);
            }
        }

        internal static string PurpleOnInMaintenance
        {
            get
            {
                return ResourceManager.GetString("PurpleOnInMaintenance", resourceCulture);
            }
        }

        internal static string PurpleOnIsUpdating
        {
            get
            {
                return ResourceManager.GetString("PurpleOnIsUpdating", resourceCulture);
            }
        }

        internal static string PurpleOnLabel
        {
            get
            {
                return ResourceManager.GetString("PurpleOnLabel", resourceCulture);
            }
        }

        internal static string PurpleOnNotExist
        {
            get
            {
                return ResourceManager.GetString("PurpleOnNotExist", resourceCulture);
            }
        }

        internal static string PurpleOnPlay
        {
            get
            {
                return ResourceManager.GetString("PurpleOnPlay", resourceCulture);
            }
        }

        internal static string PURPLEOpen
        {
            get
            {
                return ResourceManager.GetString("PURPLEOpen", resourceCulture);
            }
        }

        internal static string PurplePCWillAutomaticallyShutDownDoYouWantToKeepThePurplePC
        {
            get
            {
                return ResourceManager.GetString("PurplePCWillAutomaticallyShutDownDoYouWantToKeepThePurplePC", resourceCulture);
            }
        }

        internal static string PurplePofilesCanSetUpLater
        {
            get
            {
                return ResourceManager.GetString("PurplePofilesCanSetUpLater", resourceCulture);
            }
        }

        internal static string PurpleReinstall
        {
            get
            {
                return ResourceManager.GetString("PurpleReinstall", resourceCulture);
            }
        }

        internal static string PurpleTalk
        {
            get
            {
                return ResourceManager.GetString("PurpleTalk", resourceCulture);
            }
        }

        internal static string PurpleTalkLabel
        {
            get
            {
                return ResourceManager.GetString("PurpleTalkLabel", resourceCulture);
            }
        }

        internal static string PurpleUpdateChecking
        {
            get
            {
                return ResourceManager.GetString("PurpleUpdateChecking", resourceCulture);
            }
        }

        internal static string PurpleUpdateInProgress
        {
            get
            {
                return ResourceManager.GetString("PurpleUpdateInProgress", resourceCulture);
            }
        }

        internal static string PurpleVersion
        {
            get
            {
                return ResourceManager.GetString("PurpleVersion", resourceCulture);
            }
        }

        internal static string PurpleWorksAndBetaSettingsGuide1
        {
            get
            {
                return ResourceManager.GetString("PurpleWorksAndBetaSettingsGuide1", resourceCulture);
            }
        }

        internal static string PurpleWorksAndBetaSettingsGuide2
        {
            get
            {
                return ResourceManager.GetString("PurpleWorksAndBetaSettingsGuide2", resourceCulture);
            }
        }

        internal static string PurpleWorksLabel
        {
            get
            {
                return ResourceManager.GetString("PurpleWorksLabel", resourceCulture);
            }
        }

        internal static string R12
        {
            get
            {
                return ResourceManager.GetString("R12", resourceCulture);
            }
        }

        internal static string R18
        {
            get
            {
                return ResourceManager.GetString("R18", resourceCulture);
            }
        }

        internal static string RankingLabel
        {
            get
            {
                return ResourceManager.GetString("RankingLabel", resourceCulture);
            }
        }

        internal static string RatchetAndClankRiftApart
        {
            get
            {
                return ResourceManager.GetString("RatchetAndClankRiftApart", resourceCulture);
            }
        }

        internal static string RecentGamesLabel
        {
            get
            {
                return ResourceManager.GetString("RecentGamesLabel", resourceCulture);
            }
        }

        internal static string RecommendGameLabel
        {
            get
            {
                return ResourceManager.GetString("RecommendGameLabel", resourceCulture);
            }
        }

        internal static string RecoveringFiles
        {
            get
            {
                return ResourceManager.GetString("RecoveringFiles", resourceCulture);
            }
        }

        internal static string Refresh
        {
            get
            {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }

        internal static string RefreshAuthDataForStartGame
        {
            get
            {
                return ResourceManager.GetString("RefreshAuthDataForStartGame", resourceCulture);
            }
        }

        internal static string RegisterMultiplayerAccount
        {
            get
            {
                return ResourceManager.GetString("RegisterMultiplayerAccount", resourceCulture);
            }
        }

        internal static string RegisterNewAccount
        {
            get
            {
                return ResourceManager.GetString("RegisterNewAccount", resourceCulture);
            }
        }

        internal static string RegisterSecurityService
        {
            get
            {
                return ResourceManager.GetString("RegisterSecurityService", resourceCulture);
            }
        }

        internal static string Reinstall
        {
            get
            {
                return ResourceManager.GetString("Reinstall", resourceCulture);
            }
        }

        internal static string ReinstallPurple
        {
            get
            {
                return ResourceManager.GetString("ReinstallPurple", resourceCulture);
            }
        }

        internal static string Remainder
        {
            get
            {
                return ResourceManager.GetString("Remainder", resourceCulture);
            }
        }

        internal static string RemainingUpdates
        {
            get
            {
                return ResourceManager.GetString("RemainingUpdates", resourceCulture);
            }
        }

        internal static string Remove
        {
            get
            {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }

        internal static string RemoveMultiAccount
        {
            get
            {
                return ResourceManager.GetString("RemoveMultiAccount", resourceCulture);
            }
        }

        internal static string RequirementPackageInstalling
        {
            get
            {
                return ResourceManager.GetString("RequirementPackageInstalling", resourceCulture);
            }
        }

        internal static string RequiresRestartToApplyDescription
        {
            get
            {
                return ResourceManager.GetString("RequiresRestartToApplyDescription", resourceCulture);
            }
        }

        internal static string RequiresSubscriptionToRun
        {
            get
            {
                return ResourceManager.GetString("RequiresSubscriptionToRun", resourceCulture);
            }
        }

        internal static string Reset
        {
            get
            {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }

        internal static string ResetSettings
        {
            get
            {
                return ResourceManager.GetString("ResetSettings", resourceCulture);
            }
        }

        internal static string ResetToOrderOfMostRecentlyPlayed
        {
            get
            {
                return ResourceManager.GetString("ResetToOrderOfMostRecentlyPlayed", resourceCulture);
            }
        }

        internal static string ReSignInFailedSessionToken
        {
            get
            {
                return ResourceManager.GetString("ReSignInFailedSessionToken", resourceCulture);
            }
        }

        internal static string Restart
        {
            get
            {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }

        internal static string RestartAndResetCache
        {
            get
            {
                return ResourceManager.GetString("RestartAndResetCache", resourceCulture);
            }
        }

        internal static string RestartAndResetCacheButton
        {
            get
            {
                return ResourceManager.GetString("RestartAndResetCacheButton", resourceCulture);
            }
        }

        internal static string RestartPurple
        {
            get
            {
                return ResourceManager.GetString("RestartPurple", resourceCulture);
            }
        }

        internal static string RestartWithRemainingTime
        {
            get
            {
                return ResourceManager.GetString("RestartWithRemainingTime", resourceCulture);
            }
        }

        internal static string Resume
        {
            get
            {
                return ResourceManager.GetString("Resume", resourceCulture);
            }
        }

        internal static string Retry
        {
            get
            {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }

        internal static string RetryAfterCompletingTheGameInstallation
        {
            get
            {
                return ResourceManager.GetString("RetryAfterCompletingTheGameInstallation", resourceCulture);
            }
        }

        internal static string RightBottom
        {
            get
            {
                return ResourceManager.GetString("RightBottom", resourceCulture);
            }
        }

        internal static string RightsOfDataSubjects
        {
            get
            {
                return ResourceManager.GetString("RightsOfDataSubjects", resourceCulture);
            }
        }

        internal static string RightTop
        {
            get
            {
                return ResourceManager.GetString("RightTop", resourceCulture);
            }
        }

        internal static string RunFileCheck
        {
            get
            {
                return ResourceManager.GetString("RunFileCheck", resourceCulture);
            }
        }

        internal static string Running
        {
            get
            {
                return ResourceManager.GetString("Running", resourceCulture);
            }
        }

        internal static string RunningOtherPurple
        {
            get
            {
                return ResourceManager.GetString("RunningOtherPurple", resourceCulture);
            }
        }

        internal static string Russian
        {
            get
            {
                return ResourceManager.GetString("Russian", resourceCulture);
            }
        }

        internal static string SaveAccountInfoDescription
        {
            get
            {
                return ResourceManager.GetString("SaveAccountInfoDescription", resourceCulture);
            }
        }

        internal static string SavedAccountAndPasswordAndSettingsInformation
        {
            get
            {
                return ResourceManager.GetString("SavedAccountAndPasswordAndSettingsInformation", resourceCulture);
            }
        }

        internal static string SecondRequiredFileUpdating
        {
            get
            {
                return ResourceManager.GetString("SecondRequiredFileUpdating", resourceCulture);
            }
        }

        internal static string SecurityAuthRequiredMessage
        {
            get
            {
                return ResourceManager.GetString("SecurityAuthRequiredMessage", resourceCulture);
            }
        }

        internal static string SelectACountryToUseTheService
        {
            get
            {
                return ResourceManager.GetString("SelectACountryToUseTheService", resourceCulture);
            }
        }

        internal static string SelectFile
        {
            get
            {
                return ResourceManager.GetString("SelectFile", resourceCulture);
            }
        }

        internal static string SelectGameData
        {
            get
            {
                return ResourceManager.GetString("SelectGameData", resourceCulture);
            }
        }

        internal static string SelectTheGameDataYouWantToSync
        {
            get
            {
                return ResourceManager.GetString("SelectTheGameDataYouWantToSync", resourceCulture);
            }
        }

        internal static string SelfUpdateWillTakeEffectAfterRestart
        {
            get
            {
                return ResourceManager.GetString("SelfUpdateWillTakeEffectAfterRestart", resourceCulture);
            }
        }

        internal static string SendError
        {
            get
            {
                return ResourceManager.GetString("SendError", resourceCulture);
            }
        }

        internal static string SendErrorReport
        {
            get
            {
                return ResourceManager.GetString("SendErrorReport", resourceCulture);
            }
        }

        internal static string SendProblemDiagnosis
        {
            get
            {
                return ResourceManager.GetString("SendProblemDiagnosis", resourceCulture);
            }
        }

        internal static string ServiceHasBeenTerminatedAndCannotBeRun
        {
            get
            {
                return ResourceManager.GetString("ServiceHasBeenTerminatedAndCannotBeRun", resourceCulture);
            }
        }

        internal static string ServiceHasEnded
        {
            get
            {
                return ResourceManager.GetString("ServiceHasEnded", resourceCulture);
            }
        }

        internal static string Setting
        {
            get
            {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }

        internal static string SettingAlerts
        {
            get
            {
                return ResourceManager.GetString("SettingAlerts", resourceCulture);
            }
        }

        internal static string SettingController
        {
            get
            {
                return ResourceManager.GetString("SettingController", resourceCulture);
            }
        }

        internal static string SettingGeneral
        {
            get
            {
                return ResourceManager.GetString("SettingGeneral", resourceCulture);
            }
        }

        internal static string SettingLabel
        {
            get
            {
                return ResourceManager.GetString("SettingLabel", resourceCulture);
            }
        }

        internal static string SettingVoice
        {
            get
            {
                return ResourceManager.GetString("SettingVoice", resourceCulture);
            }
        }

        internal static string ShortcutBossKeyErrorInvalidKey
        {
            get
            {
                return ResourceManager.GetString("ShortcutBossKeyErrorInvalidKey", resourceCulture);
            }
        }

        internal static string ShortcutBossKeyErrorTryAgainInAFewMinutes
        {
            get
            {
                return ResourceManager.GetString("ShortcutBossKeyErrorTryAgainInAFewMinutes", resourceCulture);
            }
        }

        internal static string showFaq
        {
            get
            {
                return ResourceManager.GetString("showFaq", resourceCulture);
            }
        }

        internal static string ShutdownApp
        {
            get
            {
                return ResourceManager.GetString("ShutdownApp", resourceCulture);
            }
        }

        internal static string SignIn
        {
            get
            {
                return ResourceManager.GetString("SignIn", resourceCulture);
            }
        }

        internal static string SignInErrorBlocked
        {
            get
            {
                return ResourceManager.GetString("SignInErrorBlocked", resourceCulture);
            }
        }

        internal static string SignInErrorSystem
        {
            get
            {
                return ResourceManager.GetString("SignInErrorSystem", resourceCulture);
            }
        }

        internal static string SignInErrorWaitForWithdrawal
        {
            get
            {
                return ResourceManager.GetString("SignInErrorWaitForWithdrawal", resourceCulture);
            }
        }

        internal static string SigningIn
        {
            get
            {
                return ResourceManager.GetString("SigningIn", resourceCulture);
            }
        }

        internal static string SignInKickDuplicateSignIn
        {
            get
            {
                return ResourceManager.GetString("SignInKickDuplicateSignIn", resourceCulture);
            }
        }

        internal static string SignUp
        {
            get
            {
                return ResourceManager.GetString("SignUp", resourceCulture);
            }
        }

        internal static string SingInFailedDueToTemporaryError
        {
            get
            {
                return ResourceManager.GetString("SingInFailedDueToTemporaryError", resourceCulture);
            }
        }

        internal static string SocialSignInMultiCredentialErrorBlock
        {
            get
            {
                return ResourceManager.GetString("SocialSignInMultiCredentialErrorBlock", resourceCulture);
            }
        }

        internal static string SocialSignInMultiCredentialErrorExists
        {
            get
            {
                return ResourceManager.GetString("SocialSignInMultiCredentialErrorExists", resourceCulture);
            }
        }

        internal static string SocialSignInMultiCredentialErrorPendingDeletion
        {
            get
            {
                return ResourceManager.GetString("SocialSignInMultiCredentialErrorPendingDeletion", resourceCulture);
            }
        }

        internal static string Spanish
        {
            get
            {
                return ResourceManager.GetString("Spanish", resourceCulture);
            }
        }

        internal static string SpanishMexico
        {
            get
            {
                return ResourceManager.GetString("SpanishMexico", resourceCulture);
            }
        }

        internal static string SpiderMan
        {
            get
            {
                return ResourceManager.GetString("SpiderMan", resourceCulture);
            }
        }

        internal static string SpiderMan2
        {
            get
            {
                return ResourceManager.GetString("SpiderMan2", resourceCulture);
            }
        }

        internal static string SpiderManMMorales
        {
            get
            {
                return ResourceManager.GetString("SpiderManMMorales", resourceCulture);
            }
        }

        internal static string StartNow
        {
            get
            {
                return ResourceManager.GetString("StartNow", resourceCulture);
            }
        }

        internal static string StartStreamingMaintenance
        {
            get
            {
                return ResourceManager.GetString("StartStreamingMaintenance", resourceCulture);
            }
        }

        internal static string StartTheInstallation
        {
            get
            {
                return ResourceManager.GetString("StartTheInstallation", resourceCulture);
            }
        }

        internal static string StartWithCustomerGlobalAccountPrompt
        {
            get
            {
                return ResourceManager.GetString("StartWithCustomerGlobalAccountPrompt", resourceCulture);
            }
        }

        internal static string StartWithDifferentAccount
        {
            get
            {
                return ResourceManager.GetString("StartWithDifferentAccount", resourceCulture);
            }
        }

        internal static string StartWithGlobalAccount
        {
            get
            {
                return ResourceManager.GetString("StartWithGlobalAccount", resourceCulture);
            }
        }

        internal static string StayPurple
        {
            get
            {
                return ResourceManager.GetString("StayPurple", resourceCulture);
            }
        }

        internal static string StaySignedIn
        {
            get
            {
                return ResourceManager.GetString("StaySignedIn", resourceCulture);
            }
        }

        internal static string Steam
        {
            get
            {
                return ResourceManager.GetString("Steam", resourceCulture);
            }
        }

        internal static string StoreLabel
        {
            get
            {
                return ResourceManager.GetString("StoreLabel", resourceCulture);
            }
        }

        internal static string StreamingConnected
        {
            get
            {
                return ResourceManager.GetString("StreamingConnected", resourceCulture);
            }
        }

        internal static string StreamingConnectionFailed
        {
            get
            {
                return ResourceManager.GetString("StreamingConnectionFailed", resourceCulture);
            }
        }

        internal static string StreamingConnectionTerminated
        {
            get
            {
                return ResourceManager.GetString("StreamingConnectionTerminated", resourceCulture);
            }
        }

        internal static string StreamingEnded
        {
            get
            {
                return ResourceManager.GetString("StreamingEnded", resourceCulture);
            }
        }

        internal static string StreamingStarted
        {
            get
            {
                return ResourceManager.GetString("StreamingStarted", resourceCulture);
            }
        }

        internal static string SwitchBetaOrLive
        {
            get
            {
                return ResourceManager.GetString("SwitchBetaOrLive", resourceCulture);
            }
        }

        internal static string SwitchToBetaVersion
        {
            get
            {
                return ResourceManager.GetString("SwitchToBetaVersion", resourceCulture);
            }
        }

        internal static string SwitchToLiveVersion
        {
            get
            {
                return ResourceManager.GetString("SwitchToLiveVersion", resourceCulture);
            }
        }

        internal static string SyncCompleted
        {
            get
            {
                return ResourceManager.GetString("SyncCompleted", resourceCulture);
            }
        }

        internal static string SyncError
        {
            get
            {
                return ResourceManager.GetString("SyncError", resourceCulture);
            }
        }

        internal static string SyncFailed
        {
            get
            {
                return ResourceManager.GetString("SyncFailed", resourceCulture);
            }
        }

        internal static string Synchronization
        {
            get
            {
                return ResourceManager.GetString("Synchronization", resourceCulture);
            }
        }

        internal static string Syncing
        {
            get
            {
                return ResourceManager.GetString("Syncing", resourceCulture);
            }
        }

        internal static string SystemInCheck
        {
            get
            {
                return ResourceManager.GetString("SystemInCheck", resourceCulture);
            }
        }

        internal static string SystemTray
        {
            get
            {
                return ResourceManager.GetString("SystemTray", resourceCulture);
            }
        }

        internal static string Tamil
        {
            get
            {
                return ResourceManager.GetString("Tamil", resourceCulture);
            }
        }

        internal static string TemporaryError
        {
            get
            {
                return ResourceManager.GetString("TemporaryError", resourceCulture);
            }
        }

        internal static string TestServer
        {
            get
            {
                return ResourceManager.GetString("TestServer", resourceCulture);
            }
        }

        internal static string Text
        {
            get
            {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }

        internal static string Thai
        {
            get
            {
                return ResourceManager.GetString("Thai", resourceCulture);
            }
        }

        internal static string TheGameCanBeLaunchedAfterCompletingTheRequiredUpdates
        {
            get
            {
                return ResourceManager.GetString("TheGameCanBeLaunchedAfterCompletingTheRequiredUpdates", resourceCulture);
            }
        }

        internal static string ThereAreCurrentlyNoGamesAuthorized
        {
            get
            {
                return ResourceManager.GetString("ThereAreCurrentlyNoGamesAuthorized", resourceCulture);
            }
        }

        internal static string ThereAreNoUploadedGameBuilds
        {
            get
            {
                return ResourceManager.GetString("ThereAreNoUploadedGameBuilds", resourceCulture);
            }
        }

        internal static string ThereIsCurrentlyNoBuildPleaseCompleteTheMakingFirst
        {
            get
            {
                return ResourceManager.GetString("ThereIsCurrentlyNoBuildPleaseCompleteTheMakingFirst", resourceCulture);
            }
        }

        internal static string ThereIsGameDataFromAnotherPCThatHasNotBeenUploadedToTheCloud
        {
            get
            {
                return ResourceManager.GetString("ThereIsGameDataFromAnotherPCThatHasNotBeenUploadedToTheCloud", resourceCulture);
            }
        }

        internal static string ThereIsGameDataThatHasNotBeenSynced
        {
            get
            {
                return ResourceManager.GetString("ThereIsGameDataThatHasNotBeenSynced", resourceCulture);
            }
        }

        internal static string ThereIsGameDataThatHasNotBeenUploadedYet
        {
            get
            {
                return ResourceManager.GetString("ThereIsGameDataThatHasNotBeenUploadedYet", resourceCulture);
            }
        }

        internal static string ThereIsNoGamePadConnected
        {
            get
            {
                return ResourceManager.GetString("ThereIsNoGamePadConnected", resourceCulture);
            }
        }

        internal static string ThisCanOnlyBeChangedInTheInGameSettingsWhileTheGameIsRunning
        {
            get
            {
                return ResourceManager.GetString("ThisCanOnlyBeChangedInTheInGameSettingsWhileTheGameIsRunning", resourceCulture);
            }
        }

        internal static string ThisfunctionIsNotProvidedInPCRoom
        {
            get
            {
                return ResourceManager.GetString("ThisfunctionIsNotProvidedInPCRoom", resourceCulture);
            }
        }

        internal static string ThisServiceWillAvailableFromRequireOSVersion
        {
            get
            {
                return ResourceManager.GetString("ThisServiceWillAvailableFromRequireOSVersion", resourceCulture);
            }
        }

        internal static string TimeTakers
        {
            get
            {
                return ResourceManager.GetString("TimeTakers", resourceCulture);
            }
        }

        internal static string TL
        {
            get
            {
                return ResourceManager.GetString("TL", resourceCulture);
            }
        }

        internal static string TogglePurpleUsingShortcut
        {
            get
            {
                return ResourceManager.GetString("TogglePurpleUsingShortcut", resourceCulture);
            }
        }

        internal static string Turkish
        {
            get
            {
                return ResourceManager.GetString("Turkish", resourceCulture);
            }
        }

        internal static string TurnOffAllAccountsLoggedInStatus
        {
            get
            {
                return ResourceManager.GetString("TurnOffAllAccountsLoggedInStatus", resourceCulture);
            }
        }

        internal static string TutorialDownloadManagementDescription
        {
            get
            {
                return ResourceManager.GetString("TutorialDownloadManagementDescription", resourceCulture);
            }
        }

        internal static string TutorialDownloadManagementTitle
        {
            get
            {
                return ResourceManager.GetString("TutorialDownloadManagementTitle", resourceCulture);
            }
        }

        internal static string TutorialLoungeDescription
        {
            get
            {
                return ResourceManager.GetString("TutorialLoungeDescription", resourceCulture);
            }
        }

        internal static string TutorialMyGameDescription
        {
            get
            {
                return ResourceManager.GetString("TutorialMyGameDescription", resourceCulture);
            }
        }

        internal static string TutorialMyGameTitle
        {
            get
            {
                return ResourceManager.GetString("TutorialMyGameTitle", resourceCulture);
            }
        }

        internal static string TutorialPurpleOnDescription
        {
            get
            {
                return ResourceManager.GetString("TutorialPurpleOnDescription", resourceCulture);
            }
        }

        internal static string TutorialPurpleOnTitle
        {
            get
            {
                return ResourceManager.GetString("TutorialPurpleOnTitle", resourceCulture);
            }
        }

        internal static string TutorialStoreDescription
        {
            get
            {
                return ResourceManager.GetString("TutorialStoreDescription", resourceCulture);
            }
        }

        internal static string TutorialStoreTitle
        {
            get
            {
                return ResourceManager.GetString("TutorialStoreTitle", resourceCulture);
            }
        }

        internal static string TutorialTalkDescription
        {
            get
            {
                return ResourceManager.GetString("TutorialTalkDescription", resourceCulture);
            }
        }

        internal static string TutorialTalkTitle
        {
            get
            {
                return ResourceManager.GetString("TutorialTalkTitle", resourceCulture);
            }
        }

        internal static string TutorialTopDescription
        {
            get
            {
                return ResourceManager.GetString("TutorialTopDescription", resourceCulture);
            }
        }

        internal static string Twitter
        {
            get
            {
                return ResourceManager.GetString("Twitter", resourceCulture);
            }
        }

        internal static string UnableToCheckGamePadInformation
        {
            get
            {
                return ResourceManager.GetString("UnableToCheckGamePadInformation", resourceCulture);
            }
        }

        internal static string UnavailableCountryOrRegion
        {
            get
            {
                return ResourceManager.GetString("UnavailableCountryOrRegion", resourceCulture);
            }
        }

        internal static string UnhandledException
        {
            get
            {
                return ResourceManager.GetString("UnhandledException", resourceCulture);
            }
        }

        internal static string Uninstall
        {
            get
            {
                return ResourceManager.GetString("Uninstall", resourceCulture);
            }
        }

        internal static string UninstallationCannotCancelled
        {
            get
            {
                return ResourceManager.GetString("UninstallationCannotCancelled", resourceCulture);
            }
        }

        internal static string UninstallGame
        {
            get
            {
                return ResourceManager.GetString("UninstallGame", resourceCulture);
            }
        }

        internal static string UninstallingGame
        {
            get
            {
                return ResourceManager.GetString("UninstallingGame", resourceCulture);
            }
        }

        internal static string UninstallScriptExecuting
        {
            get
            {
                return ResourceManager.GetString("UninstallScriptExecuting", resourceCulture);
            }
        }

        internal static string UpdateCompleted
        {
            get
            {
                return ResourceManager.GetString("UpdateCompleted", resourceCulture);
            }
        }

        internal static string UpdateError
        {
            get
            {
                return ResourceManager.GetString("UpdateError", resourceCulture);
            }
        }

        internal static string UpdateFailed
        {
            get
            {
                return ResourceManager.GetString("UpdateFailed", resourceCulture);
            }
        }

        internal static string UpdateRequired
        {
            get
            {
                return ResourceManager.GetString("UpdateRequired", resourceCulture);
            }
        }

        internal static string UpdateSystemError
        {
            get
            {
                return ResourceManager.GetString("UpdateSystemError", resourceCulture);
            }
        }

        internal static string Updating
        {
            get
            {
                return ResourceManager.GetString("Updating", resourceCulture);
            }
        }

        internal static string UpdatingRemainingFiles
        {
            get
            {
                return ResourceManager.GetString("UpdatingRemainingFiles", resourceCulture);
            }
        }

        internal static string UploadFailed
        {
            get
            {
                return ResourceManager.GetString("UploadFailed", resourceCulture);
            }
        }

        internal static string Uploading
        {
            get
            {
                return ResourceManager.GetString("Uploading", resourceCulture);
            }
        }

        internal static string UseAfterCompletingPurpleUpdate
        {
            get
            {
                return ResourceManager.GetString("UseAfterCompletingPurpleUpdate", resourceCulture);
            }
        }

        internal static string UseAfterServiceModuleUpdateCompleted
        {
            get
            {
                return ResourceManager.GetString("UseAfterServiceModuleUpdateCompleted", resourceCulture);
            }
        }

        internal static string UseAnotherAccount
        {
            get
            {
                return ResourceManager.GetString("UseAnotherAccount", resourceCulture);
            }
        }

        internal static string UseInGameOverlay
        {
            get
            {
                return ResourceManager.GetString("UseInGameOverlay", resourceCulture);
            }
        }

        internal static string UseOfGames
        {
            get
            {
                return ResourceManager.GetString("UseOfGames", resourceCulture);
            }
        }

        internal static string Vietnamese
        {
            get
            {
                return ResourceManager.GetString("Vietnamese", resourceCulture);
            }
        }

        internal static string VisitHistory
        {
            get
            {
                return ResourceManager.GetString("VisitHistory", resourceCulture);
            }
        }

        internal static string VK
        {
            get
            {
                return ResourceManager.GetString("VK", resourceCulture);
            }
        }

        internal static string Volume
        {
            get
            {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }

        internal static string WaitForStreaming
        {
            get
            {
                return ResourceManager.GetString("WaitForStreaming", resourceCulture);
            }
        }

        internal static string Waiting
        {
            get
            {
                return ResourceManager.GetString("Waiting", resourceCulture);
            }
        }

        internal static string WhenCloseButtonClicked
        {
            get
            {
                return ResourceManager.GetString("WhenCloseButtonClicked", resourceCulture);
            }
        }

        internal static string WhenGameRunning
        {
            get
            {
                return ResourceManager.GetString("WhenGameRunning", resourceCulture);
            }
        }

        internal static string WhenTheGameEnds
        {
            get
            {
                return ResourceManager.GetString("WhenTheGameEnds", resourceCulture);
            }
        }

        internal static string WirelesslyConnected
        {
            get
            {
                return ResourceManager.GetString("WirelesslyConnected", resourceCulture);
            }
        }

        internal static string WishlistLabel
        {
            get
            {
                return ResourceManager.GetString("WishlistLabel", resourceCulture);
            }
        }

        internal static string YouCanAlsoChangeToTheBetaLauncherInTheFullSettingsBeta
        {
            get
            {
                return ResourceManager.GetString("YouCanAlsoChangeToTheBetaLauncherInTheFullSettingsBeta", resourceCulture);
            }
        }

        internal static string YouCanChangeTheGameLanguageAfterTheUpdateIsComplete
        {
            get
            {
                return ResourceManager.GetString("YouCanChangeTheGameLanguageAfterTheUpdateIsComplete", resourceCulture);
            }
        }

        internal static string YouCanCheckTheProgressOfTheGameUpdate
        {
            get
            {
                return ResourceManager.GetString("YouCanCheckTheProgressOfTheGameUpdate", resourceCulture);
            }
        }

        internal static string YouCanReceiveMaintenanceNotificationOnPurpleMobile
        {
            get
            {
                return ResourceManager.GetString("YouCanReceiveMaintenanceNotificationOnPurpleMobile", resourceCulture);
            }
        }

        internal static string YouCanReceivePreinstallationCompletionNotificationsAndGameNewsFromThePurpleMobileApp
        {
            get
            {
                return ResourceManager.GetString("YouCanReceivePreinstallationCompletionNotificationsAndGameNewsFromThePurpleMobileApp", resourceCulture);
            }
        }

        internal static string YouCanSelectUpToMaxCount
        {
            get
            {
                return ResourceManager.GetString("YouCanSelectUpToMaxCount", resourceCulture);
            }
        }

        internal static string YouCanStartGameNow
        {
            get
            {
                return ResourceManager.GetString("YouCanStartGameNow", resourceCulture);
            }
        }

        internal static string YouCanUninstallGameAfterExit
        {
            get
            {
                return ResourceManager.GetString("YouCanUninstallGameAfterExit", resourceCulture);
            }
        }

        internal static string YouStayLoggedInUntilLogOut
        {
            get
            {
                return ResourceManager.GetString("YouStayLoggedInUntilLogOut", resourceCulture);
            }
        }
    }
}
