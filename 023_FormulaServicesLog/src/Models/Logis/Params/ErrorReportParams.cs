using Formula.Services.Log.Models.Logis.Payloads;

namespace Formula.Services.Log.Models.Logis.Params
{
    /// <summary>
    /// Shared input for crash and error report payloads; each factory copies only its own fields.
    /// </summary>
    public class ErrorReportParams
    {
        /// <summary>
        /// UploadLog : SelfUpdate
        /// InternalReport : InternalReportManager
        /// 같은 필드 사용 
        /// </summary>
        public string ObjectURL { get; set; }

        /// <summary>
        /// ErrorReport : ErrorReportManager
        /// ErrorReportFail : ErrorReportService
        /// 같은 필드 사용 
        /// </summary>
        public string ErrorContents { get; set; }
        public string CallerMethodName { get; set; }
        
        /// <summary>
        /// ErrorReport, ErrorReportFail 공용
        /// </summary>
        public string TrackingId { get; set; }

        /// <summary>
        /// Crash.cs와 Error.cs에 공통적으로 존재하는 필드
        /// </summary>
        public string Type { get; set; }
        public string OuterMessage { get; set; }
        public string InnerExceptionType { get; set; }

        /// <summary>
        /// ErrorReport.cs 전용 필드
        /// </summary>
        public string ExceptionMessage { get; set; }

        /// <summary>
        /// Crash, ErrorReport 공용
        /// </summary>
        public string InnerExceptionMessage { get; set; }
        public string InnerException { get; set; }

        /// <summary>
        /// Crash, ErrorReport 공용
        /// </summary>
        public bool IsTeamsNotiSuccess { get; set; }
        public string ReportContent { get; set; }

        /// <summary>
        /// ErrorReportFail 전용
        /// </summary>
        public string Files { get; set; }

        /// <summary>
        /// Crash 전용
        /// </summary>
        public string Assembly { get; set; }
        public string Method { get; set; }

        /// <summary>
        /// ErrorReport 전용 필드
        /// </summary>
        public int UpdateErrorCode { get; set; }
        public string UpdateErrorMessage { get; set; }
        public string UpdateErrorGameIds { get; set; }
        public bool IsGameUpdateError { get; set; }

        public ErrorReportParams()
        {
        }
    }
}
