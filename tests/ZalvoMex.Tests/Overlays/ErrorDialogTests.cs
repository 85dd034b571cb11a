using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Services.Log.Handlers;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Tests.LogBackends;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Overlays
{
    /// <summary>
    /// An unhandled error opens the error dialog (its window is WPF: the handler here keeps the
    /// dialog it shows), whose share box sends the report to the error report storage (a local S3
    /// listener).
    /// </summary>
    [Collection(nameof(S3EndpointCollection))]
    public class ErrorDialogTests
    {
        [Fact]
        public async Task An_unhandled_error_opens_the_error_dialog_once_and_its_share_box_uploads_the_report()
        {
            var log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Purple-dialog-test.log");
            File.WriteAllText(log, "line");
            using (var server = new LocalHttpServer(r => (200, "")))
            using (var start = new ProgramStart(new JObject
                   {
                       ["errorReportConfigInfo"] = new JObject { ["bucketName"] = "reports", ["accessKey"] = "AKIDTEST", ["secretAccessKey"] = "secret", ["bucketRegion"] = "us-east-1" }
                   }).Start(b => b.RegisterType<ErrorDialogViewModel>()))
            {
                Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", server.BaseUri);
                try
                {
                    var handler = new Showing(start.Get<ILogHandler>());
                    var error = new InvalidOperationException("unhandled");

                    handler.Handle(error, "Dispatcher");
                    handler.Handle(new InvalidOperationException("second"), "Dispatcher");

                    var dialog = Assert.Single(handler.Shown);
                    Assert.Same(error, dialog.Exception);
                    Assert.Contains("unhandled", dialog.DetailMessage);
                    dialog.IsCheckBoxChecked = true;
                    await ((ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>) dialog.CloseCommand).Execute();
                    Assert.Contains(server.Requests, r => r.Method == "PUT" && r.PathAndQuery.Contains(dialog.TrackingId));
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
