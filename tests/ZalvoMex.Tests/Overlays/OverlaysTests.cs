using System;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Platform.Services;
using Microsoft.Win32;
using NcStsServer;
using Newtonsoft.Json.Linq;
using ReactiveUI;
using Xunit;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Overlays
{
    /// <summary>
    /// The views over the main window, each opened by its trigger in the program's content host
    /// and answered there: what the user chooses reaches the code that opened it.
    /// </summary>
    public class OverlaysTests
    {
        private const string UninstallPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";

        private readonly string _gameId = "o" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public async Task An_ended_games_failed_uninstall_shows_its_error_until_closed_and_once_it_uninstalls_the_game_is_gone()
        {
            using (var start = Start("127.0.0.1", isVisible: false))
            {
                var folder = Directory.CreateDirectory(Path.Combine(start.Folder, _gameId)).FullName;
                File.WriteAllText(Path.Combine(folder, "data.pak"), "data");
                Registry.LocalMachine.CreateSubKey(UninstallPath + _gameId).SetValue("InstalledPath", folder);
                // An uninstaller the program cannot run: the game stays.
                Registry.LocalMachine.CreateSubKey(UninstallPath + _gameId).SetValue("UninstallString", "uninstall.bat");
                await start.Get<IMyGameService>().InitializeAsync();

                // It ends once the error shown is closed, not before.
                var closed = false;
                var failed = start.Get<IGameUninstallController>().UninstallEosGameAsync(_gameId).ContinueWith(_ => Assert.True(closed));
                Assert.True(SpinWait.SpinUntil(() => (start.Overlay.Shown as EosGameUninstallViewModel)?.UninstallStatus == EosGameUninstallStatus.Error, 20000));
                var screen = start.Overlay.Content<EosGameUninstallViewModel>();
                Assert.Equal(_gameId, screen.ErrorMessage);
                closed = true;
                screen.CloseCommand.Execute(null);
                await failed.Within();
                Assert.True(File.Exists(Path.Combine(folder, "data.pak")));

                Registry.LocalMachine.OpenSubKey(UninstallPath + _gameId, true).DeleteValue("UninstallString");
                await start.Get<IGameUninstallController>().UninstallEosGameAsync(_gameId).Within();

                Assert.False(Directory.Exists(folder));
                Assert.Null(Registry.LocalMachine.OpenSubKey(UninstallPath + _gameId));
                Assert.False(start.Get<IGameChecker>().CheckInstallation(_gameId));
            }
        }

        [Fact]
        public async Task A_local_save_newer_than_the_clouds_asks_which_to_keep_none_chosen_moves_nothing_and_the_local_one_kept_is_uploaded()
        {
            var saveFolder = "overlay-save-" + Guid.NewGuid().ToString("N");
            var accountFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), saveFolder, "acc-1");
            Directory.CreateDirectory(accountFolder);
            File.WriteAllText(Path.Combine(accountFolder, "slot1.sav"), "save");
            try
            {
                using (var files = new LocalHttpServer(r => (200, "{\"error\":0,\"upload_result_list\":[{\"download_url\":\"http://127.0.0.1/save.zip\"}]}")))
                using (var apiGate = new LocalHttpServer(r =>
                           r.PathAndQuery == "/game_account/v1.0/me/app_groups/L2M/game_accounts" ? (200, "[{\"game_account_id\":\"acc-1\"}]")
                           : r.PathAndQuery == "/purple/v1.0/checkpoint/L2M/downloadUrl" ? (200, "{\"count\":1,\"downloadInfoList\":[{\"downloadUrl\":\"http://127.0.0.1:65002/save.zip\",\"dateCreated\":\"2020-01-01T00:00:00Z\"}]}")
                           : r.PathAndQuery == "/purple/v1.0/checkpoint/uploadUrl" ? (200, "{\"uploadUrl\":\"" + files.BaseUri + "/upload/save\"}")
                           : (404, "{}")))
                using (var start = Start("127.0.0.1", new JObject { ["apiGate"] = new JObject { ["host"] = apiGate.BaseUri, ["port"] = apiGate.Port } }))
                {
                    var cloud = start.Get<INcClientFactory>().CreateNcClient(start.Get<ApiGate>(), start.Get<CliGate>()).CloudUserService;
                    var game = new GameInfo(new GameGroupInfo("L2M", GameGroupType.Live), new BuildId(new GameGroupInfo("L2M", GameGroupType.Live).GroupId, "b1"),
                        new GameCommonInfo("L2M") { AppGroupCode = "L2M" });
                    game.CloudInfo.PackageGameSaveFolderPath = new SpecialFolderPath { SpecialFolder = Environment.SpecialFolder.LocalApplicationData, Path = saveFolder + "/{ACCOUNT_ID}" };

                    var closed = start.Get<ICloudFileSyncController>().SyncAsync(cloud, game);
                    Assert.True(SpinWait.SpinUntil(() => start.Overlay.Shown is ConflictSaveFileViewModel, 20000));
                    var first = start.Overlay.Content<ConflictSaveFileViewModel>();
                    first.CloseCommand.Execute(false);
                    Assert.Equal(CloudFileCompareStatus.Canceled, await closed);
                    Assert.Empty(files.Requests);

                    var sync = start.Get<ICloudFileSyncController>().SyncAsync(cloud, game);
                    Assert.True(SpinWait.SpinUntil(() => start.Overlay.Shown is ConflictSaveFileViewModel shown && shown != first, 20000));
                    var conflict = start.Overlay.Content<ConflictSaveFileViewModel>();
                    Assert.True(conflict.LocalDateTime > conflict.CloudDateTime);
                    conflict.CloseCommand.Execute(true);
                    Assert.Equal(CloudFileCompareStatus.Success, await sync);
                    Assert.Contains(files.Requests, r => r.Method == "POST" && r.PathAndQuery == "/upload/save");
                }
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(accountFolder), true);
            }
        }

        [Fact]
        public async Task A_game_whose_terms_need_consent_runs_once_its_eula_is_checked_and_accepted_and_not_when_it_is_closed_or_its_consent_cannot_be_read()
        {
            // The gate fails the first consent read; the content service names the game's EULA once
            // the user closed the one it did not name; the consent asked for names the terms' ids and
            // the country of the EULA's address.
            var eulaOf = "AION";
            var reads = 0;
            LocalHttpServer apiGate = null;
            apiGate = new LocalHttpServer(r =>
                r.PathAndQuery == "/purple/v1.0/me/app_consents/L2M" && r.Method == "GET" && reads++ == 0 ? (500, "Internal Server Error")
                : r.PathAndQuery == "/purple/v1.0/me/app_consents/L2M" ? (200, r.Method == "PUT" ? "{\"app_group_code\":\"L2M\",\"consented\":\"2026-12-14T10:00:00Z\"}"
                    : "{\"required\":true,\"country_code\":\"KR\",\"terms\":[{\"termsIds\":[7]}]}")
                : r.PathAndQuery.StartsWith("/conti-view/v1.0/contents/") ? (200, new JObject
                  {
                      ["domAttribute"] = new JObject
                      {
                          ["jsonData"] = new JArray(new JObject { ["appGroupCodes"] = new JArray(eulaOf), ["downloadUri"] = apiGate.BaseUri + "/eula/{CountryCode}/l2m.txt", ["fileName"] = _gameId + ".txt" }).ToString()
                      }
                  }.ToString())
                : r.PathAndQuery == "/eula/KR/l2m.txt" ? (200, "EULA of L2M")
                : (404, "{}"));
            using (apiGate)
            using (var updateServer = new UpdateServerStandIn(_gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = Start(updateServer.Address, new JObject
                   {
                       ["apiGate"] = new JObject { ["host"] = apiGate.BaseUri, ["port"] = apiGate.Port },
                       ["launcherConfigUriInfo"] = new JObject { ["purpleEulaInfoUri"] = new JObject { ["alias"] = "eula" } }
                   }, sts: sts, appGroupCode: "L2M", installedVersion: 1))
            {
                // The game installed with the stand-in client, its files as the update server lists them.
                var folder = Path.Combine(start.Folder, _gameId);
                updateServer.Files["data.pak"] = "data";
                File.WriteAllText(Path.Combine(folder, "data.pak"), "data");
                var main = start.Get<MainSignInService>();
                Assert.True((await main.SignInAsync(new TokenSignInInfo(null, "token-1", Formula.Domain.SignInType.LogInWeb), true)).IsSuccess);
                await start.Get<IMyGameService>().InitializeAsync();
                await start.Get<IGameUserContext>().PopulateAsync(main.MainUser);
                try
                {
                    // A run shows as the game playing: the times it did are counted.
                    var game = start.Get<IProgressContextManager>().Get(_gameId);
                    var played = 0;
                    game.PropertyChanged += (s, e) => played += e.PropertyName == "GameServiceStatus" && game.GameServiceStatus == GameServiceStatus.Playing ? 1 : 0;
                    // A consent that cannot be read shows as a refused one, and the run ends there.
                    await start.Get<IGamePlayManager>().RunGameAsync("user-9", _gameId);
                    var failed = await ShownEulaAsync(start.Overlay, null, EulaStatus.ConsentFailure);
                    failed.CloseCommand.Execute(null);

                    var closed = start.Get<IGamePlayManager>().RunGameAsync("user-9", _gameId);
                    var first = await ShownEulaAsync(start.Overlay, failed, EulaStatus.GetInfoFailure);
                    first.CloseCommand.Execute(null);
                    await closed;
                    Assert.DoesNotContain(apiGate.Requests, r => r.Method == "PUT");
                    // Neither ran: the game never played.
                    Assert.Equal(0, played);

                    eulaOf = "L2M";
                    var run = start.Get<IGamePlayManager>().RunGameAsync("user-9", _gameId);
                    var eula = await ShownEulaAsync(start.Overlay, first, EulaStatus.Loaded);
                    Assert.Equal("EULA of L2M", eula.TermsInfo.Contents);
                    var accept = (ReactiveCommand<Unit, Unit>) eula.TermsAcceptCommand;
                    Assert.False(await accept.CanExecute.FirstAsync());
                    eula.TermsCheckCommand.Execute(null);
                    await accept.Execute();
                    await run;
                    Assert.Contains(apiGate.Requests, r => r.Method == "PUT" && r.PathAndQuery == "/purple/v1.0/me/app_consents/L2M" && r.Body.Contains("\"term_ids\":[\"7\"]"));
                    Assert.NotNull(ProgramStart.WaitForRun(folder));
                }
                finally
                {
                    File.Delete(Path.Combine(Path.GetTempPath(), _gameId + ".txt"));
                }
            }
        }

        /// <summary>
        /// The EULA shown after the one before, once it is loaded or has failed.
        /// </summary>
        private static async Task<GameEulaViewModel> ShownEulaAsync(AdornerHost host, GameEulaViewModel before, EulaStatus status)
        {
            for (var i = 0; i < 200 && !(host.Shown is GameEulaViewModel eula && eula != before && eula.EulaStatus != EulaStatus.Loading); i++)
                await Task.Delay(100);
            var shown = host.Content<GameEulaViewModel>();
            Assert.Equal(status, shown.EulaStatus);
            return shown;
        }

        /// <summary>
        /// The start with the views' view models registered (as the views' registrations do), and
        /// one game of the test's in GameConfig.json.
        /// </summary>
        private ProgramStart Start(string updateServer, JObject config = null, StsServer sts = null, bool isVisible = true, string appGroupCode = null, int? installedVersion = null)
        {
            var start = new ProgramStart(config, sts: sts);
            var game = new JObject { ["isVisible"] = isVisible };
            if (appGroupCode != null)
                game["appGroupCodes"] = new JObject { ["0"] = appGroupCode };
            start.AddGame(_gameId, updateServer, installedVersion, game);
            return start.Start(b =>
            {
                b.RegisterType<EosGameUninstallViewModel>();
                b.RegisterType<ConflictSaveFileViewModel>();
                b.RegisterType<GameEulaViewModel>();
            });
        }
    }
}
