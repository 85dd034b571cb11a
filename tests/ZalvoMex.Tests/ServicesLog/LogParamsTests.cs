using System;
using System.Collections.Generic;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;
using Formula.Services.Log.Models.Logis.Payloads;
using Xunit;

namespace ZalvoMex.Tests.ServicesLog
{
    public class LogParamsTests
    {
        [Fact]
        public void Error_report_payloads_take_the_exception_data_and_upload_result_of_their_params()
        {
            var param = new ErrorReportParams { TrackingId = "t-1", ReportContent = "report" };
            try
            {
                throw new InvalidOperationException("outer", new ArgumentException("inner"));
            }
            catch (Exception e)
            {
                param.SetExceptionData(e);
            }
            param.SetAwsUploadResult(new Dictionary<string, string> { ["TrackingId"] = "t-2", ["ObjectURL"] = "s3://bucket/a" });

            var report = ErrorReportPayload.ErrorReport(param);
            var crash = ErrorReportPayload.Crash(param);

            Assert.Equal(LogisLogKeys.ErrorReport, report.Key);
            Assert.Equal("t-1", report.TrackingId);
            Assert.Equal("s3://bucket/a", report.ObjectURL);
            Assert.Equal("report", report.ReportContent);
            Assert.Equal(typeof(InvalidOperationException).ToString(), report.Type);
            Assert.Equal("outer", crash.OuterMessage);
            Assert.Equal("inner", crash.InnerExceptionMessage);
            Assert.EndsWith(nameof(Error_report_payloads_take_the_exception_data_and_upload_result_of_their_params), crash.Method);
        }

        [Fact]
        public void Error_upload_result_clears_missing_keys_and_a_null_result_changes_nothing()
        {
            var param = new ErrorParams { FileName = "a.log", ObjectURL = "old" };

            param.SetAwsUploadResult(null);
            Assert.Equal("a.log", param.FileName);

            param.SetAwsUploadResult(new Dictionary<string, string> { ["ObjectURL"] = "new" });
            var payload = ErrorPayload.SetBackOff(param);
            Assert.Null(payload.FileName);
            Assert.Equal("new", payload.ObjectURL);
        }

        [Fact]
        public void Exception_payload_falls_back_to_the_exception_key_outside_the_exception_category()
        {
            var param = new ExceptionParams { ErrorCode = 7, GameId = "g" };

            Assert.Equal(LogisLogKeys.ModuleUpdateException, ExceptionPayload.Exception(LogisLogKeys.ModuleUpdateException, param).Key);
            var fallback = ExceptionPayload.Exception(LogisLogKeys.Crash, param);
            Assert.Equal(LogisLogKeys.Exception, fallback.Key);
            Assert.Equal(7, fallback.ErrorCode);
            Assert.Equal("g", fallback.GameId);
        }
    }
}
