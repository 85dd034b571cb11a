using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Platform.Services;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// Cloud save through the user's cloud service (013, on the API gate's local listener): a local
    /// save newer than the cloud's is a conflict the user settles in the conflict view.
    /// </summary>
    public class CloudSaveTests
    {
        [Fact]
        public async Task A_local_save_newer_than_the_clouds_asks_the_user_and_closing_without_a_choice_moves_nothing()
        {
            var saveFolder = "cloud-save-test-" + Guid.NewGuid().ToString("N");
            var accountFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), saveFolder, "acc-1");
            Directory.CreateDirectory(accountFolder);
            File.WriteAllText(Path.Combine(accountFolder, "slot1.sav"), "save");
            try
            {
                using (var apiGate = new LocalHttpServer(r =>
                           r.PathAndQuery == "/game_account/v1.0/me/app_groups/L2M/game_accounts" ? (200, "[{\"game_account_id\":\"acc-1\"}]")
                           : r.PathAndQuery == "/purple/v1.0/checkpoint/L2M/downloadUrl" ? (200, "{\"count\":1,\"downloadInfoList\":[{\"downloadUrl\":\"http://127.0.0.1:65002/save.zip\",\"dateCreated\":\"2020-01-01T00:00:00Z\"}]}")
                           : (404, "{}")))
                using (var start = new ProgramStart(new JObject { ["apiGate"] = new JObject { ["host"] = apiGate.BaseUri, ["port"] = apiGate.Port } })
                           .Start(b => b.RegisterType<ConflictSaveFileViewModel>()))
                {
                    var cloud = start.Get<INcClientFactory>().CreateNcClient(start.Get<ApiGate>(), start.Get<CliGate>()).CloudUserService;
                    var game = new GameInfo(new GameGroupInfo("L2M", GameGroupType.Live), new BuildId(new GameGroupInfo("L2M", GameGroupType.Live).GroupId, "b1"),
                        new GameCommonInfo("L2M") { AppGroupCode = "L2M" });
                    game.CloudInfo.PackageGameSaveFolderPath = new SpecialFolderPath { SpecialFolder = Environment.SpecialFolder.LocalApplicationData, Path = saveFolder + "/{ACCOUNT_ID}" };

                    var sync = start.Get<ICloudFileSyncController>().SyncAsync(cloud, game);
                    Assert.True(SpinWait.SpinUntil(() => start.Overlay.Shown is ConflictSaveFileViewModel, 10000));
                    var conflict = start.Overlay.Content<ConflictSaveFileViewModel>();
                    Assert.True(conflict.LocalDateTime > conflict.CloudDateTime);

                    conflict.CloseCommand.Execute(false);
                    Assert.Equal(CloudFileCompareStatus.Canceled, await sync);
                    Assert.DoesNotContain(apiGate.Requests, r => r.PathAndQuery.Contains("upload"));
                }
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(accountFolder), true);
            }
        }
    }
}
