using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Agents.Managers;
using Formula.Agents.Models;
using Formula.AppsFlyer;
using Formula.Core.Helpers;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Infrastructure.ApplicationInsights;
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.LogD.Models;
using Formula.Install;
using Formula.Install.Executor;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Keys;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis.Payloads;
using Formula.States.Events;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Exceptions;
using ZalvoMex.Tests.States;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Start
{
    /// <summary>
    /// The start's steps before the window, in the program's order: log handler, command line,
    /// configs, storage, then the container from the program's own registrations.
    /// </summary>
    public class AppContainerTests : IDisposable
    {
        private const string RegistryRoot = @"Software\ZalvoMexStartTests";
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _appName = "ZalvoMexStart-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            AppInsights.EndpointAddress = null;
            AppsFlyerService.EventsHost = "https://events.appsflyer.com";
            Registry.LocalMachine.DeleteSubKeyTree(RegistryRoot, false);
            Directory.Delete(_dir, true);
            Directory.Delete(DirectoryHelper.GetLocalAppDataPath(_appName), true);
            Directory.Delete(DirectoryHelper.GetAppDataPath(_appName), true);
        }

        /// <summary>
        /// The shipped configs (019_ZalvoMex/Configs) in a folder of the test's; only the app's name
        /// (its storage) changes, and, given a local listener, the addresses that must reach it.
        /// </summary>
        internal static void CopyShippedConfigs(string dir, string appName, string localUri = null)
        {
            var repo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(repo.FullName, "019_ZalvoMex", "Configs")))
            {
                repo = repo.Parent;
            }

            foreach (var file in Directory.GetFiles(Path.Combine(repo.FullName, "019_ZalvoMex", "Configs")))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }

            var path = Path.Combine(dir, "LauncherAppConfig.json");
            var config = JObject.Parse(File.ReadAllText(path));
            config["appName"] = appName;
            if (localUri != null)
            {
                config["apiGate"] = new JObject { ["host"] = localUri, ["port"] = new Uri(localUri).Port };
                config["logDHostUri"] = localUri;
                config["appInsightsEndpointUri"] = localUri + "/v2/track";
                config["appsFlyerHostUri"] = localUri;
                config["errorReportConfigInfo"]["serviceUrl"] = localUri;
            }

            File.WriteAllText(path, config.ToString());
        }

        [Fact]
        public async Task The_program_container_runs_a_service_of_every_library()
        {
            var log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            // The region settings map the US client's locale for the banner to Japan's.
            var regionSettings = new JArray(new JObject { ["contentAlias"] = "banner", ["regionByCountry"] = new JArray(new JObject { ["Key"] = "일본", ["Value"] = new JArray("미국") }) });
            using (var server = new LocalHttpServer(r => r.PathAndQuery.StartsWith("/conti-view/v1.0/contents/")
                       ? (200, new JObject { ["acceptLanguage"] = "en", ["domAttribute"] = new JObject { ["jsonData"] = r.PathAndQuery.Contains("/region-setting?") ? regionSettings.ToString() : "{\"a\":5}" } }.ToString())
                       : (200, r.Method == "PUT" ? "" : "{}")))
            {
                CopyShippedConfigs(_dir, _appName, server.BaseUri);
                // No agent program in the folder the agent manager looks in; the configs hold a region's own settings.
                var configPath = Path.Combine(_dir, "LauncherAppConfig.json");
                var config = JObject.Parse(File.ReadAllText(configPath));
                config["lanleDorInfo"] = new JObject { ["32Bit"] = _dir, ["64Bit"] = _dir };
                config["serviceRegions"] = new JArray(new JObject { ["serviceRegion"] = new JObject { ["include"] = new JArray("GNCJP") }, ["title"] = "ZalvoMex JP" });
                File.WriteAllText(configPath, config.ToString());
                File.WriteAllText(Path.Combine(_dir, "GameConfig_GNCJP.json"),
                    "{\"serviceNetworks\":[{\"serviceNetwork\":\"Live\",\"gamePods\":[{\"gamePod\":\"B2\",\"games\":[{\"gameId\":\"B2\",\"gamePod\":\"B2\",\"isVisible\":true}]}]}]}");
                // AppCommandLine caches the first parse process-wide (other test classes parse first), so this
                // test parses through a helper of its own, as AppCommandLine does.
                var options = new AppCommandLineHelper<ExecutingOptions>().GetOptions(new string[0]);
                // The region the user chose, as the program's settings keep it in PurpleDome.config.
                File.WriteAllText(Path.Combine(_dir, "PurpleDome.config"),
                    $"<configuration><appSettings><add key=\"{AppConfigurationService.ServiceRegionKey}\" value=\"GNCJP\" /></appSettings></configuration>");

                var start = new AppStart("1.0.0", _dir);
                // A log before storage opens leaves nothing behind that later logs trip on.
                start.LogHandler.WriteLog(LogKeys.RunGameStarted);
                var builder = start.Load(options, typeof(AppContainerTests).Assembly);
                var recorder = new EventRecorder();
                builder.RegisterInstance(recorder);
                using (var container = builder.Build())
                {
                    Assert.Equal("ZalvoMex JP", start.LauncherAppConfig.Title);
                    Assert.True(SpinWait.SpinUntil(() => container.Resolve<IRegionSettingService>().GetLocale("banner") == Locale.Japan, 20000));
                    Assert.True(container.Resolve<IFileConfigurationService>().UpdateGameConfig(options.ServiceNetwork, container.Resolve<ServiceRegion>(), out var games, true));
                    Assert.Equal("B2", Assert.Single(games).GameId);

                    // One info, one error and one exception log reach every back-end the shipped config turns on.
                    var handler = container.Resolve<ILogHandler>();
                    handler.WriteLog(LogKeys.RunGameStarted, new StringProps().Add("GameId", "g1"), LogType.Logger | LogType.AppInsights | LogType.Logis,
                                     MapType.Start, payload: ActivePayload.LauncherIdCreated("msi"));
                    handler.WriteLog("StartTest failed", LogType.Logger | LogType.Error);
                    handler.WriteException(new InvalidOperationException("boom"), "[StartTest]", null, LogType.Logger | LogType.AppInsights | LogType.Logis);
                    // An exception that carries its own params is logged under its own key, with them.
                    handler.WriteException(new UpdateException(new UpdateInfo { UpdateServerGameId = "g2" }, new UpdateError(42, "disk full")), "[StartTest]");
                    // LogD and AppsFlyer writes, for a game with an AppsFlyer service.
                    handler.WriteLog(EntityButtonType.TopMy, customData: new DataMessage("g1"));
                    handler.AddAppsFlyerServices(new[] { new AppsFlyerServiceInfo("g1", "af-app", "dev-key", "pkg", "1.0.0", RegistryRoot, "wifi") });
                    Assert.True(SpinWait.SpinUntil(() => handler.GetAppsFlyerServiceKeys().Contains("g1"), 20000));
                    await handler.WriteLogAsync("purple_game_installation", "g1", null, new AppsFlyerParameterBase());
                    handler.Flush();
                    Assert.True(SpinWait.SpinUntil(() => server.Requests.Count(r => r.PathAndQuery == "/v2/track") > 0
                                                     && server.Requests.Any(r => r.PathAndQuery == "/logd/log/send")
                                                     && server.Requests.Any(r => r.PathAndQuery == "/logs/v1.0/ZALVOMEX-LAUNCHER/logs"), 20000));
                    var events = log.GetEvents();
                    Assert.Contains(events, e => e.Level == Level.Info && e.RenderedMessage.Contains("[RunGameStarted] GameId: g1"));
                    Assert.Contains(events, e => e.Level == Level.Error && e.RenderedMessage.Contains("StartTest failed"));
                    Assert.Contains(events, e => e.Level == Level.Error && e.ExceptionObject?.Message == "boom");
                    Assert.Contains(events, e => e.RenderedMessage.Contains("[Logis] [LauncherIdCreated]"));
                    Assert.Contains(events, e => e.RenderedMessage.Contains("[Logis] [Exception]"));
                    Assert.Contains(events, e => e.RenderedMessage.Contains("[Logis] [UpdateException]") && e.RenderedMessage.Contains("disk full"));
                    var logD = server.Requests.First(r => r.PathAndQuery == "/logd/log/send").Body;
                    Assert.Contains(start.LauncherId, logD);
                    Assert.Contains("\"string1\":\"g1\"", logD);
                    Assert.True(SpinWait.SpinUntil(() => server.Requests.Any(r => r.PathAndQuery == "/v1.0/c2s/inapp/app/nativepc/af-app"), 20000));
                    Assert.Contains("purple_game_installation", server.Requests.Single(r => r.PathAndQuery.Contains("/inapp/")).Body);
                    Assert.Contains(server.Requests, r => r.PathAndQuery == "/v1.0/c2s/first_open/app/nativepc/af-app");

                    Assert.Equal(0, container.Resolve<IUpdateSystem>().GetLocalVersion(new Game { GameId = "g1", InstallPath = _dir }));
                    Assert.IsType<MsiUninstallerExecutor>(container.Resolve<IInstallerExecutorFactory>().Create("MsiExec.exe /I{0A1B-2C3D}"));

                    var agent = container.Resolve<LanleDorAgentManager>();
                    Assert.Equal(AgentConnection.Disconnected, await agent.RunAsync(new AgentConnectParameter("user-1", "1.0", false, _dir, "session")));

                    // The bus hands the event to the handler AddStates found in the scanned assembly.
                    await container.Resolve<IStateJobEventBus>().PublishAsync(new GameEvent("g1")).Within();
                    Assert.True(SpinWait.SpinUntil(() => recorder.Seen.Contains("g1"), 20000));
                }

                start.Dispose();
            }
        }
    }
}
