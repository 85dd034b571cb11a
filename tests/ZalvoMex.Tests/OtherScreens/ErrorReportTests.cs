using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// An unhandled error opens the error dialog (its window is WPF: the handler here keeps the
    /// dialog it shows); closing it with its share box checked sends the launcher's logs to the
    /// error report storage (a local S3 listener) under the tracking id the dialog shows.
    /// </summary>
    public class ErrorReportTests
    {
        [Fact]
        public async Task An_unhandled_error_opens_the_dialog_once_and_its_share_box_uploads_the_logs_or_shows_a_refusal()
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
                    var handler = new Showing(start.Get<ILogHandler>());
                    var error = new InvalidOperationException("home page failed");
                    handler.Handle(error, "Dispatcher");
                    handler.Handle(new InvalidOperationException("second"), "Dispatcher");
                    var dialog = Assert.Single(handler.Shown);
                    Assert.Same(error, dialog.Exception);
                    dialog.IsCheckBoxChecked = true;
                    await ((ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>) dialog.CloseCommand).Execute();

                    Assert.True(dialog.DialogResult);
                    // The logs, zipped, under the app's folder and the day.
                    var put = server.Requests.Single();
                    Assert.Equal("PUT", put.Method);
                    Assert.Equal($"/reports/{start.Get<LauncherAppConfig>().AppName}/{DateTime.Now:yyyyMMdd}/{dialog.TrackingId}_root.zip", put.PathAndQuery);
                    Assert.Contains(dialog.TrackingId + "/Purple-report-test.log", put.Body);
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

        /// <summary>
        /// The program's handler, with the dialogs it opens kept rather than shown in their window.
        /// </summary>
        private sealed class Showing : UnhandledExceptionHandler
        {
            public Showing(ILogHandler logHandler) : base(logHandler)
            {
            }

            public System.Collections.Concurrent.ConcurrentQueue<ErrorDialogViewModel> Shown { get; } = new System.Collections.Concurrent.ConcurrentQueue<ErrorDialogViewModel>();

            protected override Task ShowAsync(ErrorDialogViewModel viewModel)
            {
                Shown.Enqueue(viewModel);
                return Task.CompletedTask;
            }
        }
    }
}
