using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.AppsFlyer;
using Formula.Core.Handlers;
using Formula.Core.Helpers;
using Formula.Data.Launcher;
using Formula.Infrastructure.ApplicationInsights;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.Logis;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Keys;
using Formula.Services.Log.Managers.AppsFlyer;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;
using Formula.Services.Log.Models.Logis.Payloads;
using Formula.Services.Platform.Services;
using Formula.Data.Game;
using Formula.Storage;
using Formula.Updaters.Data;
using Formula.Updaters.Exceptions;
using Microsoft.Win32;
using Splat;
using Xunit;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.LogBackends
{
    [Collection(nameof(S3EndpointCollection))]
    public class LogHandlerTests : IDisposable
    {
        private const string RegistryRoot = @"Software\ZalvoMexTests";
        private readonly string _appName = "ZalvoMexTest-" + Guid.NewGuid().ToString("N");

        private sealed class Logger : ILogger
        {
            public ConcurrentQueue<(LogLevel Level, string Message, Exception Exception)> Lines { get; } = new ConcurrentQueue<(LogLevel, string, Exception)>();
            public LogLevel Level => LogLevel.Debug;
            public void Write(string message, LogLevel logLevel) => Lines.Enqueue((logLevel, message, null));
            public void Write(Exception exception, string message, LogLevel logLevel) => Lines.Enqueue((logLevel, message, exception));
            public void Write(string message, Type type, LogLevel logLevel) => Write(message, logLevel);
            public void Write(Exception exception, string message, Type type, LogLevel logLevel) => Write(exception, message, logLevel);
        }

        private sealed class Logis : ILogisService
        {
            public ConcurrentQueue<ILogisLogPayload> Payloads { get; } = new ConcurrentQueue<ILogisLogPayload>();
            public void WriteLog(ILogisLogPayload payload, Action<string> writeLog) => Payloads.Enqueue(payload);
            public void SetUserContext(string userId, string country, string serviceRegion, int? companyCode) { }
            public void Flush() { }
            public void Dispose() { }
        }

        public void Dispose()
        {
            AppsFlyerService.EventsHost = "https://events.appsflyer.com";
            AppInsights.EndpointAddress = null;
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", null);
            Registry.LocalMachine.DeleteSubKeyTree(RegistryRoot, false);
            Directory.Delete(DirectoryHelper.GetLocalAppDataPath(_appName), true);
            Directory.Delete(DirectoryHelper.GetAppDataPath(_appName), true);
        }

        [Fact]
        public async Task A_log_and_an_exception_reach_every_back_end_the_handler_holds()
        {
            using (var server = new LocalHttpServer(r => (r.PathAndQuery.Contains("/c2s/") ? 202 : 200, r.Method == "PUT" ? "" : "{}")))
            using (var storage = new FileStorageService(new RecordingLogHandler()))
            {
                storage.OpenStorage(_appName);
                AppsFlyerService.EventsHost = server.BaseUri;
                AppInsights.EndpointAddress = server.BaseUri + "/v2/track";
                Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", server.BaseUri);
                TimeoutProvider.SetTimeoutSeconds(10);
                var logD = new LogDService(server.BaseUri, "device-1", "publisher-1", new CorePropertyHandler());
                var logger = new Logger();
                var logis = new Logis();
                var config = new ErrorReportConfigInfo { BucketName = "reports", AccessKey = "AKIDTEST", SecretAccessKey = "secret", BucketRegion = "us-east-1" };

                LogHandler handler = null;
                handler = new LogHandler(new Lazy<ILogger>(() => logger), new Lazy<IFileStorageService>(() => storage), () => config,
                    new Lazy<IAppsFlyerServiceManager>(() => new AppsFlyerServiceManager(handler)), "1.0.0", false,
                    new Lazy<ILogisService>(() => logis), new Lazy<ILogDService>(() => logD));
                handler.ResetAppInsights(Guid.NewGuid().ToString(), "launcher-1");
                handler.AddMapLogService(new ApiGate(handler, new NcGatewayInfo { Host = "127.0.0.1:" + server.Port, Port = 80 }, "app-1", null, 5), "app-1", "launcher-1", "1.0.0");
                handler.SetMapInfo("10.0", "KR", "+09:00", "00-11-22-33-44-55", "PC");
                handler.AddAppsFlyerServices(new[] { new AppsFlyerServiceInfo("game-1", "af-app", "dev-key", "pkg", "1.0.0", RegistryRoot, "wifi") });
                AppInsightsWriteHandlerTests.WaitFor(() => handler.GetAppsFlyerServiceKeys().Contains("game-1"));

                handler.WriteLog(LogKeys.RunGameStarted, new StringProps().Add("GameId", "g1"), LogType.Logger | LogType.AppInsights | LogType.Logis,
                                 MapType.Start, payload: GamePayload.RunGameStarted(new GameParams()));
                handler.WriteLog(EntityButtonType.TopMy);
                await handler.WriteLogAsync("af_launch", "game-1", "KR", new AppsFlyerParameterBase { UserId = "user-1" });
                handler.WriteException(new InvalidOperationException("boom"), "[Test]", null, LogType.Logger | LogType.AppInsights | LogType.Logis);
                handler.WriteException(new UpdateException(new UpdateInfo { UpdateServerGameId = "g2" }, new UpdateError(42, "disk full")), "[Test]");
                handler.WriteLog("[Test] failed", LogType.Logger | LogType.Error);
                var log = Path.GetTempFileName();
                var trackingId = Guid.NewGuid().ToString("N");
                var upload = await handler.UploadFileAsync(trackingId, new[] { log });
                File.Delete(log);
                handler.Flush();

                AppInsightsWriteHandlerTests.WaitFor(() => server.Requests.Count(r => r.PathAndQuery == "/logs/v1.0/app-1/logs") == 1
                              && server.Requests.Any(r => r.PathAndQuery == "/logd/log/send")
                              && server.Requests.Any(r => r.PathAndQuery == "/v2/track"));
                handler.Dispose();

                var paths = server.Requests.Select(r => r.Method + " " + r.PathAndQuery).ToList();
                Assert.Contains("POST /v1.0/c2s/first_open/app/nativepc/af-app", paths);
                Assert.Contains("\"event_name\":\"af_launch\"", server.Requests.Single(r => r.PathAndQuery.Contains("/inapp/")).Body);
                Assert.Contains("\"np_guid\":\"user-1\"", server.Requests.Single(r => r.PathAndQuery.Contains("/inapp/")).Body);
                Assert.Contains("PUT /reports/purple/" + DateTime.Now.ToString("yyyyMMdd") + "/" + trackingId + "_" + Environment.UserName + ".zip", paths);
                Assert.Equal(trackingId, upload["TrackingId"]);
                Assert.True(upload.ContainsKey("ObjectURL"));

                Assert.Contains(logger.Lines, l => l.Level == LogLevel.Info && l.Message.EndsWith("[RunGameStarted] GameId: g1"));
                Assert.Contains(logger.Lines, l => l.Level == LogLevel.Error && l.Exception?.Message == "boom");
                var payloads = logis.Payloads.ToArray();
                Assert.Equal(LogisLogKeys.RunGameStarted, payloads[0].Key);
                var exception = Assert.IsType<ExceptionPayload>(payloads[1]);
                Assert.Equal("boom", exception.OuterMessage);
                Assert.Equal("System.InvalidOperationException", exception.Type);
                // An exception that carries its own params is logged under its own key, with them.
                var update = Assert.IsType<ExceptionPayload>(payloads[2]);
                Assert.Equal(LogisLogKeys.UpdateException, update.Key);
                Assert.Equal(("g2", 42, "disk full"), (update.GameId, update.UpdateErrorCode, update.UpdateErrorMessage));
                Assert.Contains(logger.Lines, l => l.Level == LogLevel.Error && l.Message.EndsWith("[Test] failed"));
            }
        }
    }
}
