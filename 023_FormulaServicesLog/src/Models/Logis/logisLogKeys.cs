/*
 * Lists every Logis log key, each tagged by a LogisKeyMeta attribute with the
 * LogisDefinitionCategory that matches the region it sits in. Only Unknown has an explicit value
 * (0); all others count upward by one in declaration order, so the regions run from Active (1 to
 * 8) to Exceptions (129 to 137). Inserting or reordering a member shifts the numeric value of
 * every later key, which matters wherever keys are stored or compared as integers.
 */
namespace Formula.Services.Log.Models.Logis
{
    /// <summary>
    /// No underlying type is declared, so values are int. The regions follow the same order as
    /// LogisDefinitionCategory, from Active (1) to Exception (13).
    /// </summary>
    public enum LogisLogKeys
    {
        /// <summary>
        /// Also the value of default(LogisLogKeys), since it is 0. Its attribute uses
        /// LogisDefinitionCategory.Unknown, which is 0 as well.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Unknown)]
        Unknown = 0,

        #region Active

        /// <summary>
        /// Active keys span 1 to 8: ExecutingOptions is 1 and OccurCircuitBreaker is 8.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Active)]
        ExecutingOptions,
        [LogisKeyMeta(LogisDefinitionCategory.Active)]
        CreateDalsaNexIni,

        /// <summary>
        /// Blank lines and #region markers do not affect numbering, so LauncherIdCreated is 3.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Active)]
        LauncherIdCreated,
        [LogisKeyMeta(LogisDefinitionCategory.Active)]
        ProxyConfigChanged,
        [LogisKeyMeta(LogisDefinitionCategory.Active)]
        SplashTimeout,
        [LogisKeyMeta(LogisDefinitionCategory.Active)]
        TrafficBalancerActivated,
        [LogisKeyMeta(LogisDefinitionCategory.Active)]
        TrafficBalancerTerminated,
        [LogisKeyMeta(LogisDefinitionCategory.Active)]
        OccurCircuitBreaker,
        #endregion Active

        #region Login

        /// <summary>
        /// Login keys span 9 to 38, the largest region at thirty members.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        UserInformation,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        MainSignInSuccess,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        MainSignInFailure,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        MultiSignInSuccess,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        MultiSignInFailure,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        SavedMultiCount,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        PopulateSubUser,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        RefreshSessionSecret,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        ChangeAccount,
        /// <summary>
        /// CliGateAuthTokenKeyDataRetryResult is 18, and the CliGate session keys follow at 19 and
        /// 20. CliGateException sits at 137 under Exceptions.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        CliGateAuthTokenKeyDataRetryResult,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        CliGateSessionExpired,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        CliGateSessionRecovered,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        DeleteMainByCountLimit,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        DeleteMultiByCountLimit,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        LoginWebSignInCanceled,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        LoginWebSignInFailure,
        /// <summary>
        /// Related outcomes are not numbered together: LoginWebSignInSuccess is 25,
        /// MainSignInSuccess is 10 and ThirdPartySignInSuccess is 36.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        LoginWebSignInSuccess,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        MultiAccountCount,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        NeedMultiSignIn,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        NetworkConnection,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        OpenBrowser,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        PurpleSignOut,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        PurpleSignOutAll,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        SignUpCanceled,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        SignUpFailure,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        SignUpSuccess,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        ThirdPartySignInFailure,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        ThirdPartySignInSuccess,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        ThirdPartySignInResult,
        [LogisKeyMeta(LogisDefinitionCategory.Login)]
        OverlayBillingAbTestResult,

        #endregion Login
        #region Main

        /// <summary>
        /// Main keys span 39 to 48.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        ClearResources,
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        ErrorCacheReadFailure,
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        InvalidWebResponse,
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        Kick,
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        RenderModeChanged,
        /// <summary>
        /// ServerCertificateValidationCallbackChanged is 44 and TransportLayerSecurityChanged is
        /// 45; CertificateErrorDetected ends the region at 48.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        ServerCertificateValidationCallbackChanged,
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        TransportLayerSecurityChanged,
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        SharedMemoryNotEqual,
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        ShowWindowsNotification,
        [LogisKeyMeta(LogisDefinitionCategory.Main)]
        CertificateErrorDetected,

        #endregion Main
        #region Update

        /// <summary>
        /// Update keys span 49 to 53. SelfUpdateException (132) carries the Exception category
        /// rather than Update.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Update)]
        SelfUpdateCopyFiles,
        [LogisKeyMeta(LogisDefinitionCategory.Update)]
        SelfUpdateCheckFiles,
        [LogisKeyMeta(LogisDefinitionCategory.Update)]
        SelfUpdateStarted,
        [LogisKeyMeta(LogisDefinitionCategory.Update)]
        SelfUpdateStopped,
        [LogisKeyMeta(LogisDefinitionCategory.Update)]
        SelfUpdateCompleted,

        #endregion Update
        #region Game Update

        /// <summary>
        /// GameUpdate keys span 54 to 73, twenty members from InstallGameStarted to
        /// UninstallGameFailed.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        InstallGameStarted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        InstallGameStopped,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        InstallGameCompleted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        InstallGameFailed,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        LevelUpdateGameCompleted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        UpdateGameCompleted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        UpdateGameStarted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        UpdateGameStopped,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        UpdateGamePaused,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        UpdateGameErrorOccurred,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        RecoveryGameStarted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        RecoveryGameStopped,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        RecoveryGameCompleted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        RequiredUpdateGuidance,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        ReservedInstallationCompleted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        ReservedInstallationPath,
        /// <summary>
        /// ResumeGameStarted (70) is tagged GameUpdate, while ResumeProcessError (105) and
        /// ResumeProcessStarted (106) are tagged Game.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        ResumeGameStarted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        UninstallGameStarted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        UninstallGameCompleted,
        [LogisKeyMeta(LogisDefinitionCategory.GameUpdate)]
        UninstallGameFailed,

        #endregion Game Update
        #region Module

        /// <summary>
        /// Module keys span 74 to 77.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Module)]
        PurpleBoxExecuteFailed,
        [LogisKeyMeta(LogisDefinitionCategory.Module)]
        RunModuleStarted,
        [LogisKeyMeta(LogisDefinitionCategory.Module)]
        RunPurpleTalk,
        [LogisKeyMeta(LogisDefinitionCategory.Module)]
        UpdateModuleStopped,

        #endregion Module
        #region PurpleOn

        /// <summary>
        /// PurpleOn keys span 78 to 91, and the multi-account creation keys at 89 to 91 carry the
        /// PurpleOn tag too.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnStart,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnGameControlRequestReceived,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnGameStartRequest,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnGameStartResponse,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnGameCloseRequest,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnGameCloseResponse,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnFileCheckRequest,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        TryPurpleOnProxyConnect,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnProxyConnectFailed,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnProxyConnected,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        PurpleOnProxyDisconnected,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        StartCreateMultiAccounts,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        CreateMultiAccountsSuccess,
        [LogisKeyMeta(LogisDefinitionCategory.PurpleOn)]
        CreateMultiAccountsFailed,

        #endregion PurpleOn
        #region Game

        /// <summary>
        /// Game keys span 92 to 108. RunGameStarted (92), RunGameStopped (93) and GameMonitored
        /// (99) share names with MapCustomName members whose values are 9, 2 and 8, so convert
        /// between the two enums by name, not by casting.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        RunGameStarted,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        RunGameStopped,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        LanleDorLoaded,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        AddSubUser,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        RemoveSubUser,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        BrowseDuplicatedAuthToken,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        CloudSaveFileUploadFailed,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        GameMonitored,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        Identification,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        InvalidUserProfile,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        NotifyPlayEnded,
        /// <summary>
        /// RedistInstallationResult is 103 and RedistInstallationFailure is 104, both tagged Game,
        /// whereas InstallGameFailed (57) is tagged GameUpdate.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        RedistInstallationResult,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        RedistInstallationFailure,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        ResumeProcessError,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        ResumeProcessStarted,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        RunProcessStarted,
        [LogisKeyMeta(LogisDefinitionCategory.Game)]
        RunProcessCompleted,

        #endregion Game
        #region Deactive

        /// <summary>
        /// ExitApp is 109 and the only Deactive key.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Deactive)]
        ExitApp,

        #endregion Deactive
        #region ApiGate

        /// <summary>
        /// ApiGate keys span 110 to 116.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.ApiGate)]
        ApiGateSessionExpired,
        [LogisKeyMeta(LogisDefinitionCategory.ApiGate)]
        ApiGateSessionRecoverySuccess,
        [LogisKeyMeta(LogisDefinitionCategory.ApiGate)]
        ApiGateSessionRecoveryFailed,
        [LogisKeyMeta(LogisDefinitionCategory.ApiGate)]
        FallbackRetryResult,
        [LogisKeyMeta(LogisDefinitionCategory.ApiGate)]
        LoadFallbackOnGameApi,
        [LogisKeyMeta(LogisDefinitionCategory.ApiGate)]
        AllGameRequestFailed,
        [LogisKeyMeta(LogisDefinitionCategory.ApiGate)]
        AllGameRequestRecovery,

        #endregion ApiGate
        #region Error

        /// <summary>
        /// Error keys span 117 to 123. FileStorageException (118) is tagged Error, not Exception.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Error)]
        SetBackOff,
        [LogisKeyMeta(LogisDefinitionCategory.Error)]
        FileStorageException,
        [LogisKeyMeta(LogisDefinitionCategory.Error)]
        GetMacAddressFailure,
        [LogisKeyMeta(LogisDefinitionCategory.Error)]
        GetMaintenanceFailed,
        [LogisKeyMeta(LogisDefinitionCategory.Error)]
        GetPurpleMaintenanceFail,
        [LogisKeyMeta(LogisDefinitionCategory.Error)]
        GetPurpleAppConfigFailed,
        [LogisKeyMeta(LogisDefinitionCategory.Error)]
        RPAsyncPtcFail,

        #endregion Error
        #region Error Report

        /// <summary>
        /// ErrorReport keys span 124 to 128. The member ErrorReport (127) shares its name with
        /// LogisDefinitionCategory.ErrorReport, whose value is 12.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.ErrorReport)]
        Crash,
        [LogisKeyMeta(LogisDefinitionCategory.ErrorReport)]
        UploadLog,
        [LogisKeyMeta(LogisDefinitionCategory.ErrorReport)]
        InternalReport,
        [LogisKeyMeta(LogisDefinitionCategory.ErrorReport)]
        ErrorReport,
        [LogisKeyMeta(LogisDefinitionCategory.ErrorReport)]
        ErrorReportFail,

        #endregion Error Report
        #region Exceptions

        /// <summary>
        /// Exception keys span 129 to 137. The member Exception (129) shares its name with
        /// System.Exception and with LogisDefinitionCategory.Exception (13), so it is referred to
        /// as LogisLogKeys.Exception.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        Exception,
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        ModuleUpdateException,
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        NeedSubSignInException,
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        SelfUpdateException,
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        UpdateException,
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        UpdateSystemException,
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        ActivationHandlerException,
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        ApiException,
        /// <summary>
        /// CliGateException is the last key, at 137. It has no trailing comma, so one must be added
        /// before appending a key, which would then take 138.
        /// </summary>
        [LogisKeyMeta(LogisDefinitionCategory.Exception)]
        CliGateException

        #endregion Exceptions
    }
}
