using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Tests.LogBackends;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// The error dialog's share box: closing it checked sends the launcher's logs to the error
    /// report storage (a local S3 listener) under the tracking id the dialog shows.
    /// </summary>
    [Collection(nameof(S3EndpointCollection))]
    public class ErrorReportTests
    {
        [Fact]
        public async Task Closing_with_the_share_box_checked_uploads_the_logs_and_a_refused_upload_shows_its_error()
        {
            var log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Purple-report-test.log");
            File.WriteAllText(log, "line");
            var status = 200;
            using (var server = new LocalHttpServer(r => (status, "")))
            using (var start = new ProgramStart(new JObject
                   {
                       ["errorReportConfigInfo"] = new JObject { ["bucketName"] = "reports", ["accessKey"] = "AKIDTEST", ["secretAccessKey"] = "secret", ["bucketRegion"] = "us-east-1" }
                   }).Start(b => b.RegisterType<ErrorDialogViewModel>()))
            {
                Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", server.BaseUri);
                try
                {
                    var dialog = start.Get<ErrorDialogViewModel>();
                    dialog.Exception = new InvalidOperationException("home page failed");
                    dialog.IsCheckBoxChecked = true;
                    await ((ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>) dialog.CloseCommand).Execute();

                    Assert.True(dialog.DialogResult);
                    var put = server.Requests.Single();
                    Assert.Equal("PUT", put.Method);
                    Assert.Contains(dialog.TrackingId, put.PathAndQuery);
                    Assert.False(dialog.ShowDetail);

                    status = 403;
                    Assert.False(await start.Get<ErrorDialogViewModel>().SendErrorReportAsync());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", null);
                    File.Delete(log);
                }
            }
        }
    }
}
