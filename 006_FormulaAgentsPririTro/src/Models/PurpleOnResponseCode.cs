/*
 * Result codes for PurpleOn responses, grouped by hundreds into regions: update status in the
 * 200s, preparation in the 300s, DGS results in the 400s, login token in the 500s, other and
 * progress states in the 600s and 700s, NiceAuth in the 800s and LicenseOsDll in the 900s.
 * ResultBase's two-argument constructor turns one into its int result_code, e.g. NeedUpdate into
 * 201.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum PurpleOnResponseCode
    {
        None = 0,
        Success = 1,
        /// <summary>
        /// Success is 1, and the codes before the regions start at 102.
        /// </summary>
        Playing = 102,
        IsNotInstalled = 103,
        NotSupportPurpleOn = 104,
        NeedReinstall = 105,

        #region About Update Status

        NeedUpdate = 201,
        UpdateCompleted = 202,
        IsBroken = 203,
        NotFoundGame = 204,
        NotFoundProcess = 207,
        RunFailed = 208,
        DeviceIsNotRegistered = 209,
        UpdateError = 210,

        /// <summary>
        /// PurpleRestart and the limit and charge codes 212 to 215 continue the 200s block.
        /// </summary>
        PurpleRestart = 211,

        WithinClientLimit = 212,
        OverLimitClient = 213,
        UnplayableGameInPcCafeChargeRestricted = 214,
        MultiChargeApiFailed = 215,

        #endregion

        #region About Preparation Status

        Inspecting = 301,
        PrepareStartedGame = 302,
        PreOpen = 303,
        CheckFiles = 304,
        EndOfService = 305,

        #endregion

        #region About DGS Result

        NeedParentalConsent = 401,
        GradeRestriction = 402,
        NeedRealName = 403,
        AccountBan = 404,
        UnplayableGameTime = 405,
        HasNotTestRole = 406,
        UnusedSecurityService = 407,
        NeedGlobalTermsConsent = 408,
        NeedSubscription = 409,
        UnavailableForAccountType = 410,

        UnavailableForAppleMarket = 411,

        #endregion

        #region About Login Token

        AuthFailure = 501,
        TokenEmpty = 502,
        /// <summary>
        /// Codes 503 to 510 have no name; the kicked codes start at 511.
        /// </summary>
        KickedByChangedCredentials = 511,
        KickedByBan = 512,
        KickedByDoubleLogin = 513,
        MajorSelfUpdateCompletion = 514,

        #endregion

        #region About Others

        LauncherError = 601,

        Updating = 701,
        SelfUpdating = 702,
        Paused = 703,
        Canceled = 704,
        Pausing = 705,

        #endregion

        #region About NiceAuth

        GetTokenFailure = 801,

        #endregion

        #region About LicenseOsDll

        Pending = 901,

        #endregion

        /// <summary>
        /// Undefined and Failure, at 998 and 999, lie outside every region.
        /// </summary>
        Undefined = 998,
        Failure = 999
    }
}
