/*
 * Carries exception details for logging as settable properties, most serialized by Newtonsoft.Json
 * and two marked JsonIgnore, plus one method that fills the disk fields from an install path. It
 * derives from DefaultExceptionParam and is the base of ErrorReportParams, which adds report
 * fields and fills TrackingId.
 */
using Formula.Core.Helpers;
using System.IO;
using Newtonsoft.Json;

namespace Formula.Services.Log.Models.Logis.Params
{
    public class ExceptionParams : DefaultExceptionParam
    {
        public string GamePod { get; set; }

        /// <summary>
        /// Excluded from JSON by JsonIgnore, as is UpdateErrorCode; the strings ErrorMessage and
        /// UpdateErrorMessage are still written.
        /// </summary>
        [JsonIgnore]
        public int ErrorCode { get; set; }

        [JsonIgnore]
        public int UpdateErrorCode { get; set; }

        public string UpdateErrorMessage { get; set; }

        public string ErrorMessage { get; set; }

        public string UpdaterType { get; set; }

        public string ErrorStatus { get; set; }

        public string GameId { get; set; }

        public bool HasUpdateError { get; set; }

        public string UpdateServerAddress { get; set; }

        public string UpdateServerCompanyId { get; set; }

        public string RequireVersion { get; set; }

        public string RequireBinaryType { get; set; }

        public string TrackingId { get; set; }

        public bool EnableTrackingLog { get; set; }

        public string InstallerErrorCode { get; set; }

        public string HandlerType { get; set; }

        public bool IsForce { get; set; }

        public string ModuleExecuteOption { get; set; }

        // Self Update
        public string CurrentVersion { get; set; }

        public string TargetVersion { get; set; }

        public int SelfUpdateType { get; set; }

        public string DiskDriveBusType { get; set; }

        public string DiskDriveMediaType { get; set; }

        #region RetryHandler
        public string RequestUri { get; set; }

        public string ResponseResult { get; set; }

        public string RequestMethod { get; set; }

        /// <summary>
        /// Nullable, like NpErrorCode and RetryAttempt, so an unset value stays null and does not
        /// read as zero.
        /// </summary>
        public int? HttpStatusCode { get; set; }

        public int? NpErrorCode { get; set; }

        public string TraceTag { get; set; }

        public string UsedSession { get; set; }

        public int? RetryAttempt { get; set; }

        public string SessionActionUserId { get; set; }

        public string RequestHeader { get; set; }

        public string RequestBody { get; set; }

        public string ResponseHeader { get; set; }

        public string ResponseBody { get; set; }

        public string ErrorResult { get; set; }
        #endregion

        /// <summary>
        /// Leaves both disk fields unchanged on a null or empty path, a null helper result or any
        /// exception, so they may stay null.
        /// </summary>
        public void SetDiskDriveInfo(string installedPath)
        {
            if (string.IsNullOrEmpty(installedPath))
            {
                return;
            }

            try
            {
                // Only the root is passed: for C:\Games\App, Path.GetPathRoot gives C:\, so the
                // disk is looked up by drive.
                var physicalDiskInfo = DeviceInfoHelper.GetPhysicalDiskInfo(Path.GetPathRoot(installedPath));
                if (physicalDiskInfo == null)
                {
                    return;
                }

                // Stored as text through ToString; GameUpdateParams keeps nullable
                // PhysicalDiskBusType and PhysicalDiskMediaType values under the same names.
                DiskDriveBusType = physicalDiskInfo.BusType.ToString();
                DiskDriveMediaType = physicalDiskInfo.MediaType.ToString();
            }
            catch
            {
            }
        }
    }
}
