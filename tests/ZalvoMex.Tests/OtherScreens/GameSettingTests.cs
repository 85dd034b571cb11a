using Autofac;
using Formula.Storage;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// The game settings page: its switches are saved in the program's storage under the game.
    /// </summary>
    public class GameSettingTests
    {
        [Fact]
        public void Cloud_save_is_switched_on_and_saved_for_the_game_and_reset_switches_it_off()
        {
            using (var start = new ProgramStart().Start(b => b.RegisterType<GameSettingViewModel>()))
            {
                var page = start.Get<GameSettingViewModel>();
                page.Initialize("L2M_LIVE");
                page.CloudSaveCommand.Execute(null);

                var storage = start.Get<IFileStorageService>();
                Assert.True(storage.GetObjectOrDefaultValueSync("L2M_LIVE", () => new GameSetting()).IsCloudSaveOn);
                Assert.False(storage.GetObjectOrDefaultValueSync("AION_LIVE", () => new GameSetting()).IsCloudSaveOn);

                page.ResetSettingCommand.Execute(null);
                Assert.False(storage.GetObjectOrDefaultValueSync("L2M_LIVE", () => new GameSetting()).IsCloudSaveOn);
            }
        }
    }
}
