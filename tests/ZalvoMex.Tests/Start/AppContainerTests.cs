using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Agents.Managers;
using Formula.Agents.Models;
using Formula.Agents.PririTro;
using Formula.Core;
using Formula.Core.Helpers;
using Formula.Data.Models;
using Formula.Infrastructure.Logis;
using Formula.Install;
using Formula.Install.Executor;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models.Logis.Payloads;
using Formula.Services.Platform.Services;
using Formula.States.Events;
using Formula.Storage;
using Formula.Updaters;
using ZalvoMex.Tests.States;
using log4net.Appender;
using log4net.Config;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Start
{
    /// <summary>
    /// The start's steps before the window, in the program's order: log handler, command line,
    /// configs, storage, then the container from the program's own registrations.
    /// </summary>
    public class AppContainerTests : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _appName = "ZalvoMexStart-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            Directory.Delete(_dir, true);
            Directory.Delete(DirectoryHelper.GetLocalAppDataPath(_appName), true);
            Directory.Delete(DirectoryHelper.GetAppDataPath(_appName), true);
        }

        [Fact]
        public async Task The_program_container_runs_a_service_of_every_library()
        {
            var log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            using (var server = new LocalHttpServer(r => r.PathAndQuery.StartsWith("/conti-view/v1.0/contents/")
                       ? (200, "{\"acceptLanguage\":\"en\",\"domAttribute\":{\"jsonData\":\"{\\\"a\\\":5}\"}}")
                       : (404, "{}")))
            {
                var gate = new JObject { ["host"] = server.BaseUri, ["port"] = server.Port };
                File.WriteAllText(Path.Combine(_dir, "LauncherAppConfig.json"), new JObject
                {
                    ["appName"] = _appName,
                    ["appId"] = "app-1",
                    ["lanleDorInfo"] = new JObject { ["32Bit"] = _dir, ["64Bit"] = _dir },
                    ["apiGate"] = new JObject { ["host"] = "http://127.0.0.1:1", ["port"] = 1 },
                    ["serviceNetworks"] = new JArray(new JObject { ["serviceNetwork"] = "RC", ["apiGate"] = gate })
                }.ToString());

                // AppCommandLine caches the first parse process-wide (other test classes parse first), so this
                // test parses through a helper of its own, as AppCommandLine does.
                var options = new AppCommandLineHelper<ExecutingOptions>().GetOptions(new[] { "--service-network", "RC" });
                var start = new AppStart("1.0.0", _dir);
                var builder = start.Load(options, typeof(AppContainerTests).Assembly);
                var storage = start.FileStorageService;
                var recorder = new EventRecorder();
                builder.RegisterInstance(recorder);
                using (var container = builder.Build())
                {
                    var handler = container.Resolve<ILogHandler>();
                    handler.WriteLog("StartTest", LogType.Logger);
                    handler.WriteLog(ActivePayload.LauncherIdCreated("msi"));
                    handler.Flush();
                    Assert.Contains(log.GetEvents(), e => e.RenderedMessage.Contains("StartTest"));
                    Assert.Contains(log.GetEvents(), e => e.RenderedMessage.Contains("[Logis] [LauncherIdCreated]"));

                    container.Resolve<IFileStorageService>().AddOrUpdateObjectSync("k", 7);
                    Assert.Equal(7, storage.GetObjectSync<int>("k"));

                    container.Resolve<IAppConfigurationService>().Save("k", "v");
                    Assert.Equal("v", new AppConfigurationService(null, null, _dir).Get("k"));

                    var contents = await container.Resolve<IContiApiService>().GetContentsAsync<JObject>("notice", "en");
                    Assert.Equal(5, (int) contents.Data["a"]);

                    Assert.Equal(0, container.Resolve<IUpdateSystem>().GetLocalVersion(new Game { GameId = "g1", InstallPath = _dir }));
                    Assert.IsType<MsiUninstallerExecutor>(container.Resolve<IInstallerExecutorFactory>().Create("MsiExec.exe /I{0A1B-2C3D}"));

                    var agent = container.Resolve<LanleDorAgentManager>();
                    Assert.Equal(AgentConnection.Disconnected, await agent.RunAsync(new AgentConnectParameter("user-1", "1.0", false, _dir, "session")));

                    Assert.True(container.Resolve<IPurpleOnProxyManager>().GetPort() > 0);

                    Assert.NotNull(container.Resolve<IGameJobPipeline>().GetUpdateChannel());

                    // The bus hands the event to the handler AddStates found in the scanned assembly.
                    await container.Resolve<IStateJobEventBus>().PublishAsync(new GameEvent("g1")).Within();
                    Assert.True(SpinWait.SpinUntil(() => recorder.Seen.Contains("g1"), 5000));
                }

                start.Dispose();
            }
        }
    }
}
