using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.Menu;
using Microsoft.Win32;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.GameServices
{
    public class MyGameServiceTests
    {
        private const string UninstallPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";

        /// <summary>
        /// The configs the start reads (GameConfig.json), with the installed games their uninstall
        /// entries name, in the program's container; the user's order of the games is kept in its
        /// storage from one start to the next.
        /// </summary>
        [Fact]
        public async Task Game_lists_come_from_the_game_configs_and_the_installed_games_in_the_order_the_user_saves()
        {
            var id = Guid.NewGuid().ToString("N").Substring(0, 8);
            string lm1 = "lm1" + id, lm2 = "lm2" + id, tl1 = "tl1" + id;
            using (var start = new ProgramStart())
            {
                File.WriteAllText(Path.Combine(start.Folder, "GameConfig.json"), "{ 'serviceNetworks': [ { 'serviceNetwork': 'RC', 'gamePods': [" +
                    $" {{ 'gamePod': 'LM', 'games': [ {{ 'gameId': '{lm1}', 'gamePod': 'LM', 'releaseDate': 1 }}, {{ 'gameId': '{lm2}', 'gamePod': 'LM', 'releaseDate': 2 }} ] }}," +
                    $" {{ 'gamePod': 'TL', 'games': [ {{ 'gameId': '{tl1}', 'gamePod': 'TL', 'isVisible': false }} ] }}," +
                    " { 'gamePod': 'B2', 'games': [ { 'gameId': 'b21" + id + "', 'gamePod': 'B2', 'isVisible': false } ] } ] } ] }");
                File.WriteAllText(Path.Combine(start.Folder, "ImageResourceConfig.json"), "{ 'images': [ { 'gamePod': 'LM', 'source': 'http://127.0.0.1/lm.png' } ] }");
                foreach (var gameId in new[] { lm1, tl1 })
                    Registry.LocalMachine.CreateSubKey(UninstallPath + gameId).SetValue("InstalledPath", Directory.CreateDirectory(Path.Combine(start.Folder, gameId)).FullName);
                try
                {
                    var service = start.Start().Get<IMyGameService>();
                    var changed = 0;
                    service.MyGamesChanged += (s, e) => changed++;
                    Assert.Null(service.AllInstalledGamePods);
                    await service.InitializeAsync();
                    Assert.Equal(1, changed);

                    // An ended game counts while it is installed; the installed config is the latest one.
                    Assert.Equal(new[] { GamePods.LM, GamePods.TL }, service.GetOrderedAllGame().ToArray());
                    Assert.Equal(tl1, service.GetInServiceOrInstalledGameConfigs(GamePods.TL).Single().GameId);
                    Assert.Empty(service.GetInServiceOrInstalledGameConfigs(GamePods.B2));
                    Assert.Equal(lm1, (await service.GetLatestGameConfigAsync(GamePods.LM)).GameId);
                    Assert.Equal(new[] { GamePods.LM, GamePods.TL }, service.AllInstalledGamePods.ToArray());
                    Assert.Equal(new[] { GamePods.LM }, service.InServiceInstalledGamePods.ToArray());
                    Assert.Equal(new[] { GamePods.TL }, service.EndOfServiceInstalledGamePods.ToArray());
                    // The game list screens' cards: the pod's image; a game id the configs do not give is refused.
                    Assert.Equal("http://127.0.0.1/lm.png", service.GetGameCardImageUri(GamePods.LM));
                    await Assert.ThrowsAsync<ArgumentException>(() => start.Get<IGamePlayManager>().RunGameAsync("user-9", "unknown"));

                    // The order the game order page saves holds at the next start, where the game menus
                    // are made in it; reset, the configs' order is back.
                    service.UpdateCustomizedGameOrder(new[] { GamePods.TL, GamePods.LM });
                    await service.UpdateCustomizedGameOrderAsync();
                    Assert.Equal(new[] { GamePods.TL, GamePods.LM }, service.GetOrderedAllGame().ToArray());
                    service = start.Start().Get<IMyGameService>();
                    await service.InitializeAsync();
                    var games = service.GetOrderedAllGame().SelectMany(service.GetInServiceOrInstalledGameConfigs);
                    Assert.Equal(new[] { tl1, lm1, lm2 }, ((MenuProvider)start.Get<IMenuProvider>()).GetMenuInfos(new MenuConfig(), games).Select(x => x.Id).ToArray());
                    await service.UpdateCustomizedGameOrderAsync(true);
                    service = start.Start().Get<IMyGameService>();
                    await service.InitializeAsync();
                    Assert.Equal(new[] { GamePods.LM, GamePods.TL }, service.GetOrderedAllGame().ToArray());

                    // With none of the pod's games installed, its newest config is the latest.
                    Registry.LocalMachine.DeleteSubKeyTree(UninstallPath + lm1);
                    await service.InitializeAsync();
                    Assert.Equal(lm2, (await service.GetLatestGameConfigAsync(GamePods.LM)).GameId);
                }
                finally
                {
                    foreach (var gameId in new[] { lm1, tl1 })
                        Registry.LocalMachine.DeleteSubKeyTree(UninstallPath + gameId, false);
                }
            }
        }
    }
}
