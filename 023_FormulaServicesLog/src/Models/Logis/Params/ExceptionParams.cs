/*
 * Mutable bag of exception, request, response, update and disk details that callers fill before
 * passing it to ExceptionPayload.Exception, which copies every property onto the payload. Unset
 * properties keep their defaults: null strings and nullable ints, false flags and zero ints.
 */
using Formula.Services.Log.Models.Logis.Payloads;
using Newtonsoft.Json;

namespace Formula.Services.Log.Models.Logis.Params
{
    public class ExceptionParams
    {
        /// <summary>
        /// JsonIgnore keeps ErrorCode out of JSON only when this object itself is serialized;
        /// ExceptionPayload still copies it onto its own ErrorCode, which has no such attribute.
        /// </summary>
        [JsonIgnore]
        public int ErrorCode { get; set; } = 0;

        /// <summary>
        /// Same as ErrorCode: left out when these params are serialized, but copied onto the
        /// payload.
        /// </summary>
        [JsonIgnore]
        public int UpdateErrorCode { get; set; } = 0;

        public string UpdateErrorMessage { get; set; }

        public string ErrorMessage { get; set; }

        public string GameId { get; set; }

        public string ErrorStatus { get; set; }

        public string OuterMessage { get; set; }

        /// <summary>
        /// Exception 정보
        /// </summary>
        public string Assembly { get; set; }
        public string Method { get; set; }
        public string InnerExceptionMessage { get; set; }
        public string InnerExceptionType { get; set; }

        /// <summary>
        /// Request
        /// </summary>
        public string RequestUri { get; set; }
        public string RequestMethod { get; set; }
        public string RequestHeader { get; set; }
        public string RequestBody { get; set; }
        public bool IsForce { get; set; }
        public string UsedSession { get; set; }

        /// <summary>
        /// Response
        /// </summary>
        public string ResponseResult { get; set; }
        public string ResponseHeader { get; set; }
        public string ResponseBody { get; set; }    
        /// <summary>
        /// HttpStatusCode, NpErrorCode and RetryAttempt are nullable, so an unset value stays null
        /// instead of reading as 0.
        /// </summary>
        public int? HttpStatusCode { get; set; }
        public int? NpErrorCode { get; set; }
        public int? RetryAttempt { get; set; }
        public string ErrorResult { get; set; }
        public string TraceTag { get; set; }    

        /// <summary>
        /// Session Action 정보
        /// </summary>
        public string SessionActionUserId { get; set; }

        /// <summary>
        /// OperationResult 정보
        /// </summary>
        public string Type { get; set; }
        public string InstallerErrorCode { get; set; }
        public string HandlerType { get; set; }
        public string UpdaterType { get; set; }

        /// <summary>
        /// TM 정보
        /// </summary>
        public bool HasUpdateError { get; set; }
        public string UpdateServerAddress { get; set; }
        public string UpdateServerCompanyId { get; set; }
        public string RequireVersion { get; set; }
        public string RequireBinaryType { get; set; }
        public string ModuleExecuteOption { get; set; }
        public string CurrentVersion { get; set; }
        public string TargetVersion { get; set; }
        /// <summary>
        /// SelfUpdateType is a plain int, so an unset value is 0 and cannot be told apart from a
        /// real 0.
        /// </summary>
        public int SelfUpdateType { get; set; }

        /// <summary>
        /// DiskDrive 정보
        /// </summary>
        public string DiskDriveBusType { get; set; }
        public string DiskDriveMediaType { get; set; }

        public string TrackingId { get; set; }
        public bool EnableTrackingLog { get; set; }

        /// <summary>
        /// The constructor does nothing; callers fill the properties with object initializers.
        /// </summary>
        public ExceptionParams()
        {
        }
    }
}
