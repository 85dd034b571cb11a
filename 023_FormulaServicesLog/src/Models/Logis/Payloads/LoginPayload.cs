/*
 * Builds log payloads for sign-in, sign-up, session and account events, each tagged with a
 * LogisLogKeys value stored by PayloadBase. Every property has a private setter, so values are
 * fixed by the static factories in this class through object initializers; properties a factory
 * does not set stay null, zero or false. Most factories take plain arguments, while
 * NetworkConnection reads a LoginParams that the base constructor first replaces with a fresh
 * instance when it is null. RefreshSessionSecret sends both secrets through MaskSecret before
 * storing them.
 */
using System;
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    /// <summary>
    /// One wide shape serves every login event, and each instance fills only the properties its
    /// factory assigns, so readers must use the key to know which members carry data.
    /// </summary>
    public class LoginPayload : PayloadBase<LoginParams>
    {
        /// <summary>
        /// Sets only the key; used by every factory here except NetworkConnection.
        /// </summary>
        public LoginPayload(LogisLogKeys logKey) : base(logKey) { }

        /// <summary>
        /// Passes param by reference so PayloadBase can swap a null argument for a new LoginParams,
        /// and the swapped instance is what the caller's variable then holds.
        /// </summary>
        public LoginPayload(LogisLogKeys key, ref LoginParams param) : base(key, ref param) { }

        /// <summary>
        /// ErrorMessage is set by the sign-up, third-party failure, web sign-in and multi-account
        /// factories, and is null for the rest.
        /// </summary>
        public string ErrorMessage { get; private set; }
        public string TrackingBrowsers { get; private set; }
        public string CpuSpeedMhz { get; private set; }
        public string UsedMemoryMb { get; private set; }
        public string NumberOfLogicalProcessor { get; private set; }
        public string NumberOfPhysicalProcessor { get; private set; }
        public string DirectXVersion { get; private set; }
        public string MainBoard { get; private set; }
        public string VisualCppRedistX86 { get; private set; }
        public string VisualCppRedistX64 { get; private set; }
        public string VisualCppRedistFileCheckSystemX86 { get; private set; }
        public string VisualCppRedistFileCheckSystemX64 { get; private set; }
        public bool UseDisableAcceleration { get; private set; }
        public string RenderTier { get; private set; }
        public string SecurityProtocol { get; private set; }
        public string Vga { get; private set; }
        public string OsVersion { get; private set; }
        public string PrimaryMonitorResolution { get; private set; }
        public string CpuName { get; private set; }
        public string TotalMemoryMb { get; private set; }
        public string UserId { get; private set; }
        public string PreviousSession { get; private set; }
        public string PreviousSessionSecret { get; private set; }
        public string LaterSession { get; private set; }
        public string LaterSessionSecret { get; private set; }
        /// <summary>
        /// Error is nullable. Factories taking an int, such as SignUpFailure or SignInResult,
        /// always store a value, even 0. Factories taking int? can pass null through, and factories
        /// that never set it leave it null.
        /// </summary>
        public int? Error { get; private set; }
        public bool IsSuccess { get; private set; }
        /// <summary>
        /// SignInType and UserAge are set only by SignInResult, so they read 0 for every other
        /// event.
        /// </summary>
        public int SignInType { get; private set; }
        public string AccountType { get; private set; }
        public string UserCountryCode { get; private set; }
        public bool IsStaySignedIn { get; private set; }
        public string UserProfileState { get; private set; }
        public int UserAge { get; private set; }
        public string AccountMarketType { get; private set; }
        public string SessionActionUserId { get; private set; }
        public string UserCredentialCode { get; private set; }
        /// <summary>
        /// These counters come from SavedMultiCount, PopulateSubUser and MultiAccountCount.
        /// MultiAccountMaxCount is the one count shared by two of them.
        /// </summary>
        public int LoadedCount { get; private set; }
        public int MultiAccountMaxCount { get; private set; }
        public int ValidCount { get; private set; }
        public int SubUserCount { get; private set; }
        public string RetryError { get; private set; }
        public string DeletedUserId { get; private set; }
        public bool CanRegister { get; private set; }
        public bool IsRegistered { get; private set; }
        public int CurrentCount { get; private set; }
        public int GameUserCount { get; private set; }
        public bool IsNeedSignInError { get; private set; }
        public string ExternalBrowserKind { get; private set; }
        public string BrowserPosition { get; private set; }
        public bool IsOpen { get; private set; }
        public string TicketId { get; private set; }
        public string SelectedBrowser { get; private set; }
        public string CompleteParams { get; private set; }
        public int ConnectionCount { get; private set; }
        /// <summary>
        /// EnableActiveProbing is an int copied from LoginParams as is, not converted to a bool.
        /// </summary>
        public int EnableActiveProbing { get; private set; }
        public bool IsRegistrySuccessAndEquals { get; private set; }
        public string ActiveDnsProbeContent { get; private set; }
        public string ActiveDnsProbeHost { get; private set; }
        public string WebApiResult { get; private set; }
        public string Type { get; private set; }
        public bool IsConnected { get; private set; }
        public bool IsConnectedToInternet { get; private set; }
        public string Mode { get; private set; }
        public bool IsOverlayBillingTarget { get; private set; }

        // Factory methods
        public static LoginPayload SignUpSuccess() => new LoginPayload(LogisLogKeys.SignUpSuccess);
        /// <summary>
        /// These argument-less factories produce a payload whose only meaningful value is the key;
        /// every other property keeps its default.
        /// </summary>
        public static LoginPayload CliGateSessionExpired() => new LoginPayload(LogisLogKeys.CliGateSessionExpired);
        public static LoginPayload CliGateSessionRecovered() => new LoginPayload(LogisLogKeys.CliGateSessionRecovered);
        public static LoginPayload PurpleSignOut() => new LoginPayload(LogisLogKeys.PurpleSignOut);
        public static LoginPayload PurpleSignOutAll() => new LoginPayload(LogisLogKeys.PurpleSignOutAll);
        public static LoginPayload ChangeAccount() => new LoginPayload(LogisLogKeys.ChangeAccount);

        /// <summary>
        /// Records the message and code of a cancelled sign-up; because the code is an int, Error
        /// always has a value here.
        /// </summary>
        public static LoginPayload SignUpCanceled(string errorMessage, int error) =>
            new LoginPayload(LogisLogKeys.SignUpCanceled) { ErrorMessage = errorMessage, Error = error };

        public static LoginPayload SignUpFailure(string errorMessage, int error) =>
            new LoginPayload(LogisLogKeys.SignUpFailure) { ErrorMessage = errorMessage, Error = error };

        /// <summary>
        /// Copies browser, ticket and completion details together with the error.
        /// ThirdPartySignInSuccess sets the same five fields but not ErrorMessage or Error, which
        /// stay null in that payload.
        /// </summary>
        public static LoginPayload ThirdPartySignInFailure(string browserPosition, string accountType, string ticketId, string selectedBrowser, string completeParams, string errorMessage, int error) =>
            new LoginPayload(LogisLogKeys.ThirdPartySignInFailure)
            {
                AccountType = accountType,
                BrowserPosition = browserPosition,
                TicketId = ticketId,
                SelectedBrowser = selectedBrowser,
                CompleteParams = completeParams,
                ErrorMessage = errorMessage,
                Error = error
            };

        public static LoginPayload ThirdPartySignInSuccess(string browserPosition, string accountType, string ticketId, string selectedBrowser, string completeParams) =>
            new LoginPayload(LogisLogKeys.ThirdPartySignInSuccess)
            {
                AccountType = accountType,
                BrowserPosition = browserPosition,
                TicketId = ticketId,
                SelectedBrowser = selectedBrowser,
                CompleteParams = completeParams
            };

        /// <summary>
        /// Unlike most factories, the caller chooses the key, so one builder covers each sign-in
        /// outcome. The error argument is a plain int, so Error is never null in this payload.
        /// </summary>
        public static LoginPayload SignInResult(LogisLogKeys key, bool isSuccess, bool isStaySignedIn, string userProfileState,
            int userAge, string accountMarketType, string sessionActionUserId, string userCredentialCode, string userId,
            int error, string accountType, int signInType) =>
            new LoginPayload(key)
            {
                SessionActionUserId = sessionActionUserId,
                AccountType = accountType,
                UserProfileState = userProfileState,
                IsStaySignedIn = isStaySignedIn,
                IsSuccess = isSuccess,
                SignInType = signInType,
                UserAge = userAge,
                AccountMarketType = accountMarketType,
                UserCredentialCode = userCredentialCode,
                UserId = userId,
                Error = error
            };

        /// <summary>
        /// Collects machine details that arrive as preformatted strings, with
        /// UseDisableAcceleration as the only bool; nothing is parsed or checked here.
        /// </summary>
        public static LoginPayload UserInformation(string cpuSpeedMhz, string usedMemoryMb, string numberOfLogicalProcessor,
            string numberOfPhysicalProcessor, string directXVersion, string mainBoard, string visualCppRedistX86,
            string visualCppRedistX64, string visualCppRedistFileCheckSystemX86, string visualCppRedistFileCheckSystemX64,
            bool useDisableAcceleration, string renderTier, string securityProtocol, string vga, string osVersion,
            string primaryMonitorResolution, string cpuName, string totalMemoryMb) =>
            new LoginPayload(LogisLogKeys.UserInformation)
            {
                CpuSpeedMhz = cpuSpeedMhz,
                UsedMemoryMb = usedMemoryMb,
                NumberOfLogicalProcessor = numberOfLogicalProcessor,
                NumberOfPhysicalProcessor = numberOfPhysicalProcessor,
                DirectXVersion = directXVersion,
                MainBoard = mainBoard,
                VisualCppRedistX86 = visualCppRedistX86,
                VisualCppRedistX64 = visualCppRedistX64,
                VisualCppRedistFileCheckSystemX86 = visualCppRedistFileCheckSystemX86,
                VisualCppRedistFileCheckSystemX64 = visualCppRedistFileCheckSystemX64,
                UseDisableAcceleration = useDisableAcceleration,
                RenderTier = renderTier,
                SecurityProtocol = securityProtocol,
                Vga = vga,
                OsVersion = osVersion,
                PrimaryMonitorResolution = primaryMonitorResolution,
                CpuName = cpuName,
                TotalMemoryMb = totalMemoryMb
            };

        /// <summary>
        /// Session identifiers are stored as given, but both secrets are masked: a
        /// previousSessionSecret of "abc" is stored as "****", while a null secret stays null. The
        /// error code may be null.
        /// </summary>
        public static LoginPayload RefreshSessionSecret(string userId, string previousSession, string previousSessionSecret,
            string laterSession, string laterSessionSecret, int? error) =>
            new LoginPayload(LogisLogKeys.RefreshSessionSecret)
            {
                UserId = userId,
                PreviousSession = previousSession,
                PreviousSessionSecret = MaskSecret(previousSessionSecret),
                LaterSession = laterSession,
                LaterSessionSecret = MaskSecret(laterSessionSecret),
                Error = error
            };

        /// <summary>
        /// Returns null or empty input unchanged and replaces any other text with four asterisks,
        /// so neither the content nor the length of the secret is kept: "" stays "", and "x"
        /// becomes "****".
        /// </summary>
        private static string MaskSecret(string secret) =>
            string.IsNullOrEmpty(secret) ? secret : "****";

        /// <summary>
        /// Logs the three counters as given; nothing checks that loadedCount or validCount stay
        /// within multiAccountMaxCount.
        /// </summary>
        public static LoginPayload SavedMultiCount(int loadedCount, int multiAccountMaxCount, int validCount) =>
            new LoginPayload(LogisLogKeys.SavedMultiCount)
            {
                LoadedCount = loadedCount,
                MultiAccountMaxCount = multiAccountMaxCount,
                ValidCount = validCount
            };

        /// <summary>
        /// Carries only the sub-user count.
        /// </summary>
        public static LoginPayload PopulateSubUser(int subUserCount) =>
            new LoginPayload(LogisLogKeys.PopulateSubUser) { SubUserCount = subUserCount };

        /// <summary>
        /// Records account facts after a third-party sign-in without any error or success flag.
        /// </summary>
        public static LoginPayload ThirdPartySignInResult(string userId, string accountType, string userCountryCode, string accountMarketType) =>
            new LoginPayload(LogisLogKeys.ThirdPartySignInResult)
            {
                UserId = userId,
                AccountType = accountType,
                UserCountryCode = userCountryCode,
                AccountMarketType = accountMarketType
            };

        /// <summary>
        /// Pairs the retry outcome with its error text. IsSuccess is the same property SignInResult
        /// sets, so only the key tells the two apart.
        /// </summary>
        public static LoginPayload CliGateAuthTokenKeyDataRetryResult(bool isSuccess, string retryError) =>
            new LoginPayload(LogisLogKeys.CliGateAuthTokenKeyDataRetryResult)
            {
                IsSuccess = isSuccess,
                RetryError = retryError
            };

        /// <summary>
        /// This factory and DeleteMultiByCountLimit build the same shape; only the key
        /// distinguishes a main deletion from a multi deletion.
        /// </summary>
        public static LoginPayload DeleteMainByCountLimit(string deletedUserId) =>
            new LoginPayload(LogisLogKeys.DeleteMainByCountLimit) { DeletedUserId = deletedUserId };

        public static LoginPayload DeleteMultiByCountLimit(string deletedUserId) =>
            new LoginPayload(LogisLogKeys.DeleteMultiByCountLimit) { DeletedUserId = deletedUserId };

        /// <summary>
        /// The three LoginWebSignIn factories share one shape. Because error is nullable, a null
        /// code passes straight into Error, and even the success variant accepts an error message.
        /// </summary>
        public static LoginPayload LoginWebSignInCanceled(string errorMessage, int? error) =>
            new LoginPayload(LogisLogKeys.LoginWebSignInCanceled) { ErrorMessage = errorMessage, Error = error };

        public static LoginPayload LoginWebSignInFailure(string errorMessage, int? error) =>
            new LoginPayload(LogisLogKeys.LoginWebSignInFailure) { ErrorMessage = errorMessage, Error = error };

        public static LoginPayload LoginWebSignInSuccess(string errorMessage, int? error) =>
            new LoginPayload(LogisLogKeys.LoginWebSignInSuccess) { ErrorMessage = errorMessage, Error = error };

        /// <summary>
        /// Captures the multi-account limit and state in one event. The counts are stored without
        /// comparison, so a currentCount above multiAccountMaxCount is logged as it is.
        /// </summary>
        public static LoginPayload MultiAccountCount(bool isStaySignedIn, int multiAccountMaxCount, bool canRegister,
            bool isRegistered, int currentCount, int gameUserCount, string errorMessage) =>
            new LoginPayload(LogisLogKeys.MultiAccountCount)
            {
                IsStaySignedIn = isStaySignedIn,
                MultiAccountMaxCount = multiAccountMaxCount,
                CanRegister = canRegister,
                IsRegistered = isRegistered,
                CurrentCount = currentCount,
                GameUserCount = gameUserCount,
                ErrorMessage = errorMessage
            };

        /// <summary>
        /// Stores the error code together with the flag that says whether sign-in is needed.
        /// </summary>
        public static LoginPayload NeedMultiSignIn(int error, bool isNeedSignInError) =>
            new LoginPayload(LogisLogKeys.NeedMultiSignIn) { Error = error, IsNeedSignInError = isNeedSignInError };

        /// <summary>
        /// The constructor body runs before the object initializer, so a null param has already
        /// been swapped for a new LoginParams when the initializer reads it. A null argument
        /// therefore yields default values instead of a NullReferenceException.
        /// </summary>
        public static LoginPayload NetworkConnection(LoginParams param) =>
            new LoginPayload(LogisLogKeys.NetworkConnection, ref param)
            {
                ConnectionCount = param.ConnectionCount,
                EnableActiveProbing = param.EnableActiveProbing,
                IsRegistrySuccessAndEquals = param.IsRegistrySuccessAndEquals,
                ActiveDnsProbeContent = param.ActiveDnsProbeContent,
                ActiveDnsProbeHost = param.ActiveDnsProbeHost,
                WebApiResult = param.WebApiResult,
                Type = param.Type,
                IsConnected = param.IsConnected,
                IsConnectedToInternet = param.IsConnectedToInternet
            };

        /// <summary>
        /// Records which external browser kind was used, its position, whether it opened, and the
        /// tracked browser list.
        /// </summary>
        public static LoginPayload OpenBrowser(string externalBrowserKind, string browserPosition, bool isOpen,
            string trackingBrowsers) =>
            new LoginPayload(LogisLogKeys.OpenBrowser)
            {
                ExternalBrowserKind = externalBrowserKind,
                BrowserPosition = browserPosition,
                IsOpen = isOpen,
                TrackingBrowsers = trackingBrowsers
            };

        /// <summary>
        /// Stores the isTarget flag as IsOverlayBillingTarget under the A/B test result key.
        /// </summary>
        public static LoginPayload OverlayBillingAbTestResult(bool isTarget) =>
            new LoginPayload(LogisLogKeys.OverlayBillingAbTestResult) { IsOverlayBillingTarget = isTarget };
    }
}
