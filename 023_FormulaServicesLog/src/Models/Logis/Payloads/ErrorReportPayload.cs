/*
 * Builds error-report log payloads from an ErrorReportParams bag. Crash, UploadLog,
 * ErrorReportFail and the shared CreateErrorReport each copy a different subset of fields. A field
 * set on the params reaches the payload only when the chosen factory copies it. InternalReport and
 * ErrorReport both go through CreateErrorReport, so their payloads differ only in key.
 */
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    public class ErrorReportPayload : PayloadBase<ErrorReportParams>
    {
        #region Properties

        /// <summary>
        /// Every factory except UploadLog copies TrackingId.
        /// </summary>
        public string TrackingId { get; private set; }

        /// <summary>
        /// Crash, UploadLog and CreateErrorReport copy ObjectURL, but ErrorReportFail does not.
        /// </summary>
        public string ObjectURL { get; private set; }

        /// <summary>
        /// ReportContent, ErrorContents, CallerMethodName, IsTeamsNotiSuccess, ExceptionMessage,
        /// InnerException and the four update-error fields come only from CreateErrorReport.
        /// </summary>
        public string ReportContent { get; private set; }

        public string ErrorContents { get; private set; }

        public string CallerMethodName { get; private set; }

        public bool IsTeamsNotiSuccess { get; private set; }

        public string ExceptionMessage { get; private set; }

        public string InnerException { get; private set; }

        public int UpdateErrorCode { get; private set; }

        public string UpdateErrorMessage { get; private set; }

        public string UpdateErrorGameIds { get; private set; }

        public bool IsGameUpdateError { get; private set; }

        /// <summary>
        /// Both Crash and CreateErrorReport copy Type.
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Only ErrorReportFail copies Files.
        /// </summary>
        public string Files { get; private set; }

        /// <summary>
        /// Assembly, Method, OuterMessage, InnerExceptionMessage and InnerExceptionType come only
        /// from Crash; CreateErrorReport leaves them null even when the params carry them.
        /// </summary>
        public string Assembly { get; private set; }

        public string Method { get; private set; }

        public string OuterMessage { get; private set; }

        public string InnerExceptionMessage { get; private set; }

        public string InnerExceptionType { get; private set; }
        #endregion

        public ErrorReportPayload(LogisLogKeys key) : base(key) { }

        public ErrorReportPayload(LogisLogKeys key, ref ErrorReportParams param) : base(key, ref param) { }

        #region Publics

        /// <summary>
        /// Error : 크래시 발생 시 로그 저장 성공 여부를 로그
        /// </summary>
        public static ErrorReportPayload Crash(ErrorReportParams param)
        => new ErrorReportPayload(LogisLogKeys.Crash, ref param) 
        { 
            Assembly = param.Assembly,
            Method = param.Method,
            OuterMessage = param.OuterMessage,
            InnerExceptionMessage = param.InnerExceptionMessage,
            TrackingId = param.TrackingId,
            Type = param.Type,
            ObjectURL = param.ObjectURL,
            InnerExceptionType = param.InnerExceptionType
        };

        /// <summary>
        /// Error : 업로드 파일 경로 및 Object Url
        /// </summary>
        public static ErrorReportPayload UploadLog(ErrorReportParams param)
        => new ErrorReportPayload(LogisLogKeys.UploadLog, ref param) 
        { 
            ObjectURL = param.ObjectURL 
        };

        /// <summary>
        /// Error : JobModule 에러
        /// 공통된 로직이라 분리, Internal : 내부 에러, External : Request 에러, Button : 버튼
        /// </summary>
        public static ErrorReportPayload InternalReport(ErrorReportParams param)
        => CreateErrorReport(LogisLogKeys.InternalReport, param);        

        /// <summary>
        /// Error : 에러 리포트 로그 조합
        /// </summary>
        public static ErrorReportPayload ErrorReport(ErrorReportParams param)
        => CreateErrorReport(LogisLogKeys.ErrorReport, param);

        /// <summary>
        /// Copies thirteen fields for InternalReport and ErrorReport; UpdateErrorCode is a plain
        /// int, so an unset code arrives as 0.
        /// </summary>
        private static ErrorReportPayload CreateErrorReport(LogisLogKeys key, ErrorReportParams param)
        => new ErrorReportPayload(key, ref param)
        {
            IsTeamsNotiSuccess = param.IsTeamsNotiSuccess,
            TrackingId = param.TrackingId,
            ReportContent = param.ReportContent,
            ObjectURL = param.ObjectURL,
            ErrorContents = param.ErrorContents,
            CallerMethodName = param.CallerMethodName,
            Type = param.Type,
            ExceptionMessage = param.ExceptionMessage,
            InnerException = param.InnerException,
            UpdateErrorCode = param.UpdateErrorCode,
            UpdateErrorMessage = param.UpdateErrorMessage,
            IsGameUpdateError = param.IsGameUpdateError,
            UpdateErrorGameIds = param.UpdateErrorGameIds
        };

        /// <summary>
        /// Error : ErrorReport 발송에 실패
        /// AllFileFail/PartialFail/AllSuccess 
        /// </summary>
        public static ErrorReportPayload ErrorReportFail(ErrorReportParams param)
        => new ErrorReportPayload(LogisLogKeys.ErrorReportFail, ref param) 
        { 
            TrackingId = param.TrackingId, 
            Files = param.Files 
        };

        #endregion
    }
}
