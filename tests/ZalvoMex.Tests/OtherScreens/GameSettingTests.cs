using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Formula.Storage;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// The game settings page on a game's screen (the screen's view models as ViewRegistrations
    /// registers them), signed in on the STS stand-in, the game installed with the stand-in client.
    /// </summary>
    public class GameSettingTests
    {
        [Fact]
        public async Task The_game_screen_opens_its_settings_where_cloud_save_switched_on_syncs_the_next_run_and_reset_switches_it_off()
        {
            var gameId = "s" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var saves = "setting-save-" + Guid.NewGuid().ToString("N");
            using (var apiGate = new LocalHttpServer(r =>
                       r.PathAndQuery == "/game_account/v1.0/me/app_groups/L2M/game_accounts" ? (200, "[{\"game_account_id\":\"acc-1\"}]")
                       : r.PathAndQuery == "/purple/v1.0/checkpoint/L2M/downloadUrl" ? (200, "{\"count\":0,\"downloadInfoList\":[]}")
                       : r.PathAndQuery == "/purple/v1.0/me/app_consents/L2M" ? (200, "{\"required\":false}")
                       : (404, "{}")))
            using (var updateServer = new UpdateServerStandIn(gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = new ProgramStart(new JObject { ["apiGate"] = new JObject { ["host"] = apiGate.BaseUri, ["port"] = apiGate.Port } }, sts: sts))
            {
                var folder = start.AddGame(gameId, updateServer.Address, 1, new JObject
                {
                    ["appGroupCodes"] = new JObject { ["0"] = "L2M" },
                    ["packageGameSaveFolderPath"] = new JObject { ["specialFolder"] = "LocalApplicationData", ["path"] = saves + "/{ACCOUNT_ID}" }
                });
                start.Start(b =>
                {
                    foreach (var type in new[] { typeof(GameControlViewModel), typeof(GameProgressViewModel), typeof(MultiPlayViewModel), typeof(GameSettingViewModel) })
                        b.RegisterType(type);
                });
                var main = start.Get<MainSignInService>();
                Assert.True((await main.SignInAsync(new TokenSignInInfo(null, "token-1", Formula.Domain.SignInType.LogInWeb), true)).IsSuccess);
                await start.Get<IMyGameService>().InitializeAsync();
                await start.Get<IGameUserContext>().PopulateAsync(main.MainUser);
                try
                {
                    // Off the thread that ended the awaits above (which may be inside a scheduler's
                    // loop), so the commands' results (on the current-thread scheduler) come at once.
                    await Task.Yield();
                    var screen = start.Get<GameControlViewModel>();
                    screen.GameId = gameId;

                    screen.GameProgress.SettingHandler.Execute(null);
                    Assert.True(screen.IsOpenGameSettingView);
                    Assert.Equal(gameId, screen.GameSetting.Setting.GameId);
                    screen.GameSetting.CloudSaveCommand.Execute(null);
                    screen.GameSetting.CloseCommand.Execute(null);
                    Assert.False(screen.IsOpenGameSettingView);

                    // The panel's game user plays: the run first asks the cloud for the game's save.
                    screen.MultiPlay.PlayCommand.Execute(Assert.Single(screen.MultiPlay.MultiPlayUsers));
                    Assert.NotNull(ProgramStart.WaitForRun(folder));
                    Assert.Contains(apiGate.Requests, r => r.PathAndQuery == "/purple/v1.0/checkpoint/L2M/downloadUrl");

                    screen.GameProgress.SettingHandler.Execute(null);
                    screen.GameSetting.ResetSettingCommand.Execute(null);
                    Assert.False(start.Get<IFileStorageService>().GetObjectOrDefaultValueSync(gameId, () => new GameSetting()).IsCloudSaveOn);
                }
                finally
                {
                    var saveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), saves);
                    if (Directory.Exists(saveFolder))
                        Directory.Delete(saveFolder, true);
                }
            }
        }
    }
}
