/*
 * Extends ExceptionParams with report text fields and merges an upload result dictionary into
 * TrackingId and ObjectURL.
 */
using System.Collections.Generic;

namespace Formula.Services.Log.Models.Logis.Params
{
    public class ErrorReportParams : ExceptionParams
    {
        public string ReportContent { get; set; }

        public string ErrorContents { get; set; }

        public string CallerMethodName { get; set; }

        public bool IsTeamsNotiSuccess { get; set; }

        public string ExceptionMessage { get; set; }

        public string InnerException { get; set; }

        public string UpdateErrorGameIds { get; set; }

        public bool IsGameUpdateError { get; set; }

        public string Files { get; set; }

        public string ObjectURL { get; set; }

        public void SetAwsUploadResult(IDictionary<string, string> awsUploadResult)
        {
            if (awsUploadResult == null)
            {
                return;
            }

            // Fills TrackingId only when it is null or empty, so a value already set is kept: with
            // TrackingId a and the dictionary holding b, a stays.
            if (string.IsNullOrEmpty(TrackingId) && awsUploadResult.TryGetValue("TrackingId", out string trackingId))
            {
                TrackingId = trackingId;
            }

            // ObjectURL, by contrast, is overwritten whenever the key exists.
            if (awsUploadResult.TryGetValue("ObjectURL", out string objectURL))
            {
                ObjectURL = objectURL;
            }
        }
    }
}
