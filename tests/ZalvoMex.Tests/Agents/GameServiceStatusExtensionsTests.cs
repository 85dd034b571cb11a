using Formula.Agents.PririTro.Models;
using Formula.Data.GameServices;
using Xunit;

namespace ZalvoMex.Tests.Agents
{
    public class GameServiceStatusExtensionsTests
    {
        [Theory]
        [InlineData(GameServiceStatus.TryToPlay, GameControlType.None, PurpleOnResponseCode.Success, PurpleOnResponseCode.Playing)]
        [InlineData(GameServiceStatus.Patching, GameControlType.Update, PurpleOnResponseCode.Updating, PurpleOnResponseCode.Updating)]
        [InlineData(GameServiceStatus.ReinstallReady, GameControlType.FileCheck, PurpleOnResponseCode.CheckFiles, PurpleOnResponseCode.CheckFiles)]
        [InlineData(GameServiceStatus.Playable, GameControlType.None, PurpleOnResponseCode.Undefined, PurpleOnResponseCode.Undefined)]
        public void Status_maps_to_the_command_and_code_sent_to_the_proxy(GameServiceStatus status, GameControlType command,
            PurpleOnResponseCode startCode, PurpleOnResponseCode code)
        {
            Assert.Equal(command, status.ToGameControlTypeForUpdate());
            Assert.Equal(startCode, status.ToPurpleOnResponseCodeByStartGame());
            Assert.Equal(code, status.ToPurpleOnResponseCode());
        }
    }
}
