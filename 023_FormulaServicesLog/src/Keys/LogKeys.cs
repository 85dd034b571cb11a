/*
 * Defines the string keys written with log entries as public const fields. Because they are const,
 * each value is copied into the compiled callers, so a changed value reaches another assembly only
 * after that assembly is rebuilt. KeyInfos reads the field names of this class at construction, so
 * adding or renaming a field changes KeyInfos.LogKeysProperties, while changing only a value does
 * not. Values repeat their field names except HeartBeat, CpuName, CpuSpeedMhz, TotalMemoryMb,
 * UsedMemoryMb and the two VisualCppRedist x86 and x64 fields.
 */
namespace Formula.Services.Log.Keys
{
    /// <summary>
    /// Has only const members and derives directly from object, so GetAllFields in KeyInfos
    /// collects exactly these fields and stops.
    /// </summary>
    public class LogKeys
    {
        /// <summary>
        /// PopulateSubUser, AddSubUser and RemoveSubUser share the SubUser wording with
        /// SubUserCount; each is a separate whole string.
        /// </summary>
        public const string PopulateSubUser = "PopulateSubUser";

        public const string SubUserCount = "SubUserCount";

        public const string RunGameStarted = "RunGameStarted";

        /// <summary>
        /// Matches the int property GameParams.PlayCount.
        /// </summary>
        public const string PlayCount = "PlayCount";

        /// <summary>
        /// Matches GameParams.ActionUserId; SessionActionUserId further down matches the property
        /// of that name in ExceptionParams.
        /// </summary>
        public const string ActionUserId = "ActionUserId";

        public const string GameMonitored = "GameMonitored";

        public const string RunGameStopped = "RunGameStopped";

        /// <summary>
        /// This constant hides System.Guid inside LogKeys, so code added to this class must write
        /// System.Guid to reach the type.
        /// </summary>
        public const string Guid = "Guid";

        public const string SubGuid = "SubGuid";

        /// <summary>
        /// The value hb differs from the field name, so KeyInfos.LogKeysProperties holds HeartBeat,
        /// and a check for hb against that set finds nothing.
        /// </summary>
        public const string HeartBeat = "hb";

        public const string InvalidWebResponse = "InvalidWebResponse";

        public const string GetMaintenanceFailed = "GetMaintenanceFailed";

        /// <summary>
        /// Separate from ErrorCode, ErrorMessage, ErrorReport, ErrorResult and the other keys that
        /// start with Error.
        /// </summary>
        public const string Error = "Error";

        public const string AppId = "AppId";

        public const string UserProfileState = "UserProfileState";

        public const string InternetCafe = "InternetCafe";

        public const string AppConfigType = "AppConfigType";

        public const string ProcessArguments = "ProcessArguments";

        /// <summary>
        /// SharedMemoryWriteFailed, SharedMemoryNotEqual and SharedMemoryData share a prefix, so a
        /// prefix test on SharedMemory matches all three.
        /// </summary>
        public const string SharedMemoryWriteFailed = "SharedMemoryWriteFailed";

        public const string SharedMemoryNotEqual = "SharedMemoryNotEqual";

        public const string GameArgsCommandLine = "GameArgsCommandLine";

        public const string SharedMemoryData = "SharedMemoryData";

        public const string ChangeAccount = "ChangeAccount";

        /// <summary>
        /// PurpleSignOutAll below starts with this value, so a prefix or substring test for
        /// PurpleSignOut also matches it.
        /// </summary>
        public const string PurpleSignOut = "PurpleSignOut";

        public const string PurpleSignOutAll = "PurpleSignOutAll";

        /// <summary>
        /// First of five consecutive keys starting with SelfUpdate; SelfUpdateStatus and
        /// SelfUpdateType further down share that prefix too.
        /// </summary>
        public const string SelfUpdateCopyFiles = "SelfUpdateCopyFiles";

        public const string SelfUpdateCheckFiles = "SelfUpdateCheckFiles";

        public const string SelfUpdateStarted = "SelfUpdateStarted";

        public const string SelfUpdateCompleted = "SelfUpdateCompleted";

        public const string SelfUpdateStopped = "SelfUpdateStopped";

        /// <summary>
        /// CurrentVersion and TargetVersion match the string properties of the same names under the
        /// Self Update comment in ExceptionParams.
        /// </summary>
        public const string CurrentVersion = "CurrentVersion";

        public const string TargetVersion = "TargetVersion";

        public const string TotalSeconds = "TotalSeconds";

        /// <summary>
        /// Matches the string property ExceptionParams.UpdaterType.
        /// </summary>
        public const string UpdaterType = "UpdaterType";

        /// <summary>
        /// Matches ExceptionParams.ErrorCode, an int marked JsonIgnore, so JSON written from that
        /// class by Newtonsoft.Json has no member of this name; GameUpdateParams.ErrorCode is a
        /// string.
        /// </summary>
        public const string ErrorCode = "ErrorCode";

        public const string ErrorMessage = "ErrorMessage";

        public const string ErrorReport = "ErrorReport";

        public const string InternalReport = "InternalReport";

        /// <summary>
        /// This constant hides System.Type inside LogKeys, so reflection code added to this class
        /// must write System.Type; KeyInfos lies outside the class and is unaffected.
        /// </summary>
        public const string Type = "Type";

        /// <summary>
        /// Like ErrorCode, its ExceptionParams counterpart is a JsonIgnore int; UpdateErrorMessage
        /// below matches a string property that is serialized.
        /// </summary>
        public const string UpdateErrorCode = "UpdateErrorCode";

        public const string UpdateErrorMessage = "UpdateErrorMessage";

        public const string ExitApp = "ExitApp";

        public const string LauncherIdCreated = "LauncherIdCreated";

        public const string LanleDorLoaded = "LanleDorLoaded";

        public const string ResumeProcessStarted = "ResumeProcessStarted";

        public const string ResumeProcessError = "ResumeProcessError";

        public const string RunProcessStarted = "RunProcessStarted";

        public const string RunProcessCompleted = "RunProcessCompleted";

        public const string UserInformation = "UserInformation";

        /// <summary>
        /// InstallGame has Started, Stopped, Failed and Completed keys; UninstallGame below has
        /// Started, Failed and Completed but no Stopped.
        /// </summary>
        public const string InstallGameStarted = "InstallGameStarted";

        public const string InstallGameStopped = "InstallGameStopped";

        public const string InstallGameFailed = "InstallGameFailed";

        public const string InstallGameCompleted = "InstallGameCompleted";

        public const string UninstallGameStarted = "UninstallGameStarted";

        public const string UninstallGameFailed = "UninstallGameFailed";

        public const string UninstallGameCompleted = "UninstallGameCompleted";

        public const string RecoveryGameStarted = "RecoveryGameStarted";

        public const string RecoveryGameCompleted = "RecoveryGameCompleted";

        public const string RecoveryGameStopped = "RecoveryGameStopped";

        /// <summary>
        /// Field order here does not matter to KeyInfos, which keeps the names in an unordered
        /// HashSet.
        /// </summary>
        public const string UpdateGameStopped = "UpdateGameStopped";

        public const string UpdateGamePaused = "UpdateGamePaused";

        public const string ResumeGameStarted = "ResumeGameStarted";

        public const string UpdateGameStarted = "UpdateGameStarted";

        /// <summary>
        /// Ends with the UpdateGameCompleted value below, so a suffix or substring test for that
        /// key also matches this one.
        /// </summary>
        public const string LevelUpdateGameCompleted = "LevelUpdateGameCompleted";

        public const string UpdateGameCompleted = "UpdateGameCompleted";

        public const string UpdateGameErrorOccured = "UpdateGameErrorOccured";

        public const string GetAppConfigFailed = "GetAppConfigFailed";

        public const string Kick = "Kick";

        public const string CliGateSessionExpired = "CliGateSessionExpired";

        public const string CliGateSessionRecovered = "CliGateSessionRecovered";

        public const string CliGateAuthTokenKeyDataRetryResult = "CliGateAuthTokenKeyDataRetryResult";

        public const string ApiGateSessionExpired = "ApiGateSessionExpired";

        public const string ApiGateSessionRecoverySuccess = "ApiGateSessionRecoverySuccess";

        public const string ApiGateSessionRecoveryFailed = "ApiGateSessionRecoveryFailed";

        /// <summary>
        /// Sign-in keys end in Success or Failure, while ErrorReportFail and
        /// GetPurpleMaintenanceFail end in Fail and GetMaintenanceFailed ends in Failed, so each
        /// must be used exactly as written.
        /// </summary>
        public const string MainSignInSuccess = "MainSignInSuccess";

        public const string MainSignInFailure = "MainSignInFailure";

        public const string SignUpSuccess = "SignUpSuccess";

        public const string SignUpFailure = "SignUpFailure";

        public const string SignUpCanceled = "SignUpCanceled";

        public const string MultiSignInSuccess = "MultiSignInSuccess";

        public const string MultiSignInFailure = "MultiSignInFailure";

        public const string SplashTimeout = "SplashTimeout";

        public const string ErrorReportFail = "ErrorReportFail";

        public const string Crash = "Crash";

        public const string ThirdPartySignInSuccess = "ThirdPartySignInSuccess";

        public const string ThirdPartySignInFailure = "ThirdPartySignInFailure";

        public const string ErrorCacheReadFailure = "ErrorCacheReadFailure";

        public const string BrowseDuplicatedAuthToken = "BrowseDuplicatedAuthToken";

        public const string OpenBrowser = "OpenBrowser";

        public const string CreateDalsaNexIni = "CreateDalsaNexIni";

        public const string MultiAccountCount = "MultiAccountCount";

        public const string UpdateModuleStopped = "UpdateModuleStopped";

        public const string RunModuleStarted = "RunModuleStarted";

        public const string RequiredUpdateGuidance = "RequiredUpdateGuidance";

        public const string SavedMultiCount = "SavedMultiCount";

        public const string DeleteMainByCountLimit = "DeleteMainByCountLimit";

        public const string DeleteMultiByCountLimit = "DeleteMultiByCountLimit";

        public const string SelfUpdateStatus = "SelfUpdateStatus";

        /// <summary>
        /// Matches the int property ExceptionParams.SelfUpdateType.
        /// </summary>
        public const string SelfUpdateType = "SelfUpdateType";

        public const string ProgressValue = "ProgressValue";

        public const string MultiPlayListPin = "MultiPlayListPin";

        /// <summary>
        /// UpdateRequestType, LocalGlobalVersion and UpdateGlobalVersion match GameUpdateParams
        /// properties; the last two are ints there.
        /// </summary>
        public const string UpdateRequestType = "UpdateRequestType";

        public const string LocalGlobalVersion = "LocalGlobalVersion";

        public const string UpdateGlobalVersion = "UpdateGlobalVersion";

        public const string LoginWebSignInSuccess = "LoginWebSignInSuccess";

        public const string LoginWebSignInFailure = "LoginWebSignInFailure";

        public const string LoginWebSignInCanceled = "LoginWebSignInCanceled";

        public const string Geolocation = "Geolocation";

        /// <summary>
        /// Matches GameParams.UserCountryCode.
        /// </summary>
        public const string UserCountryCode = "UserCountryCode";

        public const string ServiceRegion = "ServiceRegion";

        public const string ShowWindowsNotification = "ShowWindowsNotification";

        public const string ExecutingOptions = "ExecutingOptions";

        /// <summary>
        /// CommandLineArgs, GameArgsCommandLine and AgentCommandLine are three different keys; only
        /// AgentCommandLine matches a GameParams property.
        /// </summary>
        public const string CommandLineArgs = "CommandLineArgs";

        public const string PurpleBoxExecuteFailed = "PurpleBoxExecuteFailed";

        public const string AddSubUser = "AddSubUser";

        public const string GetPurpleMaintenanceFail = "GetPurpleMaintenanceFail";

        public const string PurpleOnStart = "PurpleOnStart";

        public const string PurpleOnStatus = "PurpleOnStatus";

        public const string RemoveSubUser = "RemoveSubUser";

        public const string UploadLog = "UploadLog";

        public const string SaveSessionSecretFailure = "SaveSessionSecretFailure";

        public const string GetMacAddressFailure = "GetMacAddressFailure";

        public const string Identification = "Identification";

        public const string RefreshSessionSecret = "RefreshSessionSecret";

        public const string AgentCommandLine = "AgentCommandLine";

        public const string OverlayPath = "OverlayPath";

        /// <summary>
        /// GameId matches a property in GameParams, GameUpdateParams, ExceptionParams and
        /// PurpleOnParams; GameIds near the end is a separate key.
        /// </summary>
        public const string GameId = "GameId";

        /// <summary>
        /// Matches ExceptionParams.GamePod; PurpleOnParams has SupportsGamePods, a different name.
        /// </summary>
        public const string GamePod = "GamePod";

        /// <summary>
        /// Matches the int property GameUpdateParams.UpdateMode.
        /// </summary>
        public const string UpdateMode = "UpdateMode";

        public const string RunPurpleTalk = "RunPurpleTalk";

        public const string ServerCertificateValidationCallbackChanged = "ServerCertificateValidationCallbackChanged";

        /// <summary>
        /// PurpleOnGameStartRequest and PurpleOnGameCloseRequest have Response counterparts below;
        /// PurpleOnFileCheckRequest has none, and PurpleOnUpdateResponse has no request key.
        /// </summary>
        public const string PurpleOnGameControlRequestReceived = "PurpleOnGameControlRequestReceived";

        public const string PurpleOnGameStartRequest = "PurpleOnGameStartRequest";

        public const string PurpleOnGameCloseRequest = "PurpleOnGameCloseRequest";

        public const string PurpleOnFileCheckRequest = "PurpleOnFileCheckRequest";

        public const string PurpleOnGameStartResponse = "PurpleOnGameStartResponse";

        public const string PurpleOnGameCloseResponse = "PurpleOnGameCloseResponse";

        public const string PurpleOnUpdateResponse = "PurpleOnUpdateResponse";

        /// <summary>
        /// Matches the int property PurpleOnParams.MessageId.
        /// </summary>
        public const string MessageId = "MessageId";

        public const string PrimaryMonitorResolution = "PrimaryMonitorResolution";

        /// <summary>
        /// The value CPUName differs in case from the field name CpuName, so a case-sensitive match
        /// of one against the other fails.
        /// </summary>
        public const string CpuName = "CPUName";

        /// <summary>
        /// The value CPUSpeed_MHZ differs from the field name in case and by an underscore.
        /// </summary>
        public const string CpuSpeedMhz = "CPUSpeed_MHZ";

        public const string VGA = "VGA";

        /// <summary>
        /// TotalMemory_MB and UsedMemory_MB below keep an underscore that their field names drop.
        /// </summary>
        public const string TotalMemoryMb = "TotalMemory_MB";

        public const string UsedMemoryMb = "UsedMemory_MB";

        public const string NumberOfLogicalProcessor = "NumberOfLogicalProcessor";

        public const string NumberOfPhysicalProcessor = "NumberOfPhysicalProcessor";

        public const string OSVersion = "OSVersion";

        public const string SystemLogonName = "SystemLogonName";

        public const string MainBoard = "MainBoard";

        /// <summary>
        /// The two VC++ Redist values hold spaces, a plus sign and parentheses, which no other
        /// value here has; any consumer that escapes or splits on such characters will meet them.
        /// </summary>
        public const string VisualCppRedistX86 = "VC++ Redist(x86)";

        public const string VisualCppRedistX64 = "VC++ Redist(x64)";

        /// <summary>
        /// The FileCheckSystem keys, unlike the two above, repeat their field names as values.
        /// </summary>
        public const string VisualCppRedistFileCheckSystemX86 = "VisualCppRedistFileCheckSystemX86";

        public const string VisualCppRedistFileCheckSystemX64 = "VisualCppRedistFileCheckSystemX64";

        public const string MachineId = "MachineId";

        public const string CefBrowser = "CefBrowser";

        public const string WebUri = "WebUri";

        /// <summary>
        /// Matches ExceptionParams.HttpStatusCode, a nullable int; StatusCode further down is a
        /// separate key.
        /// </summary>
        public const string HttpStatusCode = "HttpStatusCode";

        public const string InitializeCef = "InitializeCef";

        public const string RedistFileCacheExist = "RedistFileCacheExist";

        public const string RedistInstallationResult = "RedistInstallationResult";

        public const string RedistInstallationFailure = "RedistInstallationFailure";

        public const string FileStorageException = "FileStorageException";

        public const string CryptError = "CryptError";

        public const string StorageManage = "StorageManage";

        /// <summary>
        /// AppGroupCode matches GameParams and GameUpdateParams; BinaryType matches
        /// GameParams.BinaryType, an int.
        /// </summary>
        public const string AppGroupCode = "AppGroupCode";

        public const string BinaryType = "BinaryType";

        public const string NeedMultiSignIn = "NeedMultiSignIn";

        public const string UseDisableAcceleration = "UseDisableAcceleration";

        public const string RenderTier = "RenderTier";

        public const string AccountMarketType = "AccountMarketType";

        public const string RenderModeChanged = "RenderModeChanged";

        public const string NetworkConnection = "NetworkConnection";

        public const string GameUserCharacter = "GameUserCharacter";

        public const string Old = "Old";

        public const string New = "New";

        public const string SetBackOff = "SetBackOff";

        public const string BackOffResult = "BackOffResult";

        public const string DirectXVersion = "DirectXVersion";

        public const string ClearResources = "ClearResources";

        /// <summary>
        /// Matches ExceptionParams.TrackingId and equals the dictionary key that
        /// ErrorReportParams.SetAwsUploadResult reads, though that method writes its own literal
        /// and not this constant.
        /// </summary>
        public const string TrackingId = "TrackingId";

        public const string CloudSaveFileUploadFailed = "CloudSaveFileUploadFailed";

        public const string CloudSaveFileLastSyncFailed = "CloudSaveFileLastSyncFailed";

        public const string PackageGameAlreadyPlaying = "PackageGameAlreadyPlaying";

        public const string NotifyPlayEnded = "NotifyPlayEnded";

        public const string ProxyConfigChanged = "ProxyConfigChanged";

        public const string CompanyCode = "CompanyCode";

        public const string UpdateServerAddress = "UpdateServerAddress";

        /// <summary>
        /// Each speed comes as a MegabytePerSec and a MegabitPerSec key; one megabyte per second is
        /// eight megabits per second, so 12.5 and 100 name the same rate.
        /// </summary>
        public const string DownloadSpeedMegabytePerSec = "DownloadSpeedMegabytePerSec";

        public const string DownloadSpeedMegabitPerSec = "DownloadSpeedMegabitPerSec";

        public const string PeakDownloadDeltaMegabytePerSec = "PeakDownloadDeltaMegabytePerSec";

        public const string PeakDownloadDeltaMegabitPerSec = "PeakDownloadDeltaMegabitPerSec";

        public const string TotalSpeedMegabytePerSec = "TotalSpeedMegabytePerSec";

        public const string TotalSpeedMegabitPerSec = "TotalSpeedMegabitPerSec";

        /// <summary>
        /// NetworkConnectedType and NetworkConnectedSpeed match the nullable GameUpdateParams
        /// properties of those names.
        /// </summary>
        public const string NetworkConnectedType = "NetworkConnectedType";

        public const string NetworkConnectedSpeed = "NetworkConnectedSpeed";

        /// <summary>
        /// DiskDriveMediaType and DiskDriveBusType match strings in ExceptionParams and nullable
        /// values in GameUpdateParams.
        /// </summary>
        public const string DiskDriveMediaType = "DiskDriveMediaType";

        public const string DiskDriveBusType = "DiskDriveBusType";

        public const string ReservedInstallation = "ReservedInstallation";

        public const string ReservedInstallationCompleted = "ReservedInstallationCompleted";

        public const string ReservedInstallationPath = "ReservedInstallationPath";

        public const string PromotionOnlyOneCompleted = "PromotionOnlyOneCompleted";

        public const string ServiceNetwork = "ServiceNetwork";

        public const string BetaLauncher = "BetaLauncher";

        public const string LoadFallbackOnGameApi = "LoadFallbackOnGameApi";

        public const string LoadFallbackKey = "LoadFallbackKey";

        /// <summary>
        /// Matches GameUpdateParams.PeakDownloadDeltaBytes, a double.
        /// </summary>
        public const string PeakDownloadDeltaBytes = "PeakDownloadDeltaBytes";

        public const string TransportLayerSecurityChanged = "TransportLayerSecurityChanged";

        public const string PreviousSecurityProtocols = "PreviousSecurityProtocols";

        public const string ChangedSecurityProtocols = "ChangedSecurityProtocols";

        public const string FallbackRetryResult = "FallbackRetryResult";

        public const string RetryCount = "RetryCount";

        /// <summary>
        /// Spelled with a lower-case i, while GameUpdateParams names its property ReInstall;
        /// ordinal comparison, as in the KeyInfos sets, treats the two as different.
        /// </summary>
        public const string Reinstall = "Reinstall";

        public const string UserAge = "UserAge";

        public const string IsSuccess = "IsSuccess";

        public const string SignInType = "SignInType";

        public const string AccountType = "AccountType";

        public const string UserId = "UserId";

        public const string IsStaySignedIn = "IsStaySignedIn";

        public const string SessionActionUserId = "SessionActionUserId";

        public const string UserCredentialCode = "UserCredentialCode";

        public const string Owner = "Owner";

        /// <summary>
        /// URI and Url further down are separate keys; they differ in letters, not only in case, so
        /// even a case-insensitive lookup keeps them apart.
        /// </summary>
        public const string URI = "URI";

        public const string Method = "Method";

        public const string StatusCode = "StatusCode";

        public const string RetryReason = "RetryReason";

        public const string RetryResult = "RetryResult";

        public const string RetryError = "RetryError";

        public const string EncryptKey = "EncryptKey";

        public const string Action = "Action";

        public const string Message = "Message";

        public const string StackTrace = "StackTrace";

        /// <summary>
        /// Matches ExceptionParams.ErrorResult in its RetryHandler region.
        /// </summary>
        public const string ErrorResult = "ErrorResult";

        public const string Session = "Session";

        public const string Url = "Url";

        public const string IsExistAuthParam = "IsExistAuthParam";

        public const string InnerExceptionMessage = "InnerExceptionMessage";

        public const string ErrorFile = "ErrorFile";

        public const string ErrorProcess = "ErrorProcess";

        public const string ErrorDetail = "ErrorDetail";

        public const string GameInstallPath = "GameInstallPath";

        public const string GameIds = "GameIds";

        /// <summary>
        /// Matches GameParams.GamePolicyType.
        /// </summary>
        public const string GamePolicyType = "GamePolicyType";

        public const string UserProfileApiResult = "UserProfileApiResult";

        public const string IsValidUserProfile = "IsValidUserProfile";

        /// <summary>
        /// InValidUserProfile differs from IsValidUserProfile above by one letter; only the latter
        /// matches a GameParams property.
        /// </summary>
        public const string InValidUserProfile = "InValidUserProfile";

        /// <summary>
        /// Matches GameParams.IsKorean.
        /// </summary>
        public const string IsKorean = "IsKorean";

        public const string UIAccountType = "UIAccountType";

        public const string BanValidator = "BanValidator";
    }
}
