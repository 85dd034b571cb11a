/*
 * Numeric codes for update failures, grouped by area, with gaps between the explicit values.
 */
namespace Formula.Updaters.Data;

public enum UpdateErrorCode
{
    // common
    Failure = -1,
    UpdateServerError = 2,
    UpdateInfoError = 3,

    DownloadError = 6,

    FileCommonError = 11,
    FileHashNetworkError = 14,

    // disk,
    DiskFullError = 22,
    /// <summary>
    /// OpenUpdatedListError below has no explicit value, so it follows this member as 24; inserting
    /// a member here would shift it.
    /// </summary>
    FileDecompressError = 23,

    // update list
    OpenUpdatedListError,
    
    // signed url
    SignedUrlUnknownError = 1000,
    SignedUrlBadRequestError = 1001,
    SignedUrlIpNotAllowedError = 1002,
    SignedUrlPlayerCheckRequiredError = 1003,
    SignedUrlResourceNotFoundError = 1004,
    SignedUrlInternalError = 1005,
}
