/*
 * Extensions over CloudSyncStatus: one maps a status to its CloudSyncDisplayStatus, and the other
 * tells whether it is one of the three error states.
 */
namespace Formula.Services.Platform.Extensions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Platform.Services;

    #endregion
    
    public static class CloudSyncStatusExtensions
    {
        public static CloudSyncDisplayStatus ConvertToDisplayStatus(this CloudSyncStatus status)
        {
            switch (status)
            {
                case CloudSyncStatus.Success:
                    return CloudSyncDisplayStatus.Done;
                case CloudSyncStatus.UploadError:
                    return CloudSyncDisplayStatus.UploadError;
                case CloudSyncStatus.DownloadError:
                    return CloudSyncDisplayStatus.DownloadError;
                case CloudSyncStatus.FileSizeExceedError:
                    return CloudSyncDisplayStatus.FileSizeExceedError;
                // Every status other than Success and the three error values throws
                // NotSupportedException, so any new status needs a case here.
                default:
                    throw new NotSupportedException($"{status} is not supported.");                    
            }
        }

        public static bool IsError(this CloudSyncStatus status)
        {
            // Covers exactly the statuses that ConvertToDisplayStatus maps to error displays;
            // Success gives false.
            return status == CloudSyncStatus.FileSizeExceedError
                || status == CloudSyncStatus.UploadError
                || status == CloudSyncStatus.DownloadError;
        }
    }
}
