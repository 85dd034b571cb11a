using Formula.Services.Platform.Data.Character;
using PurpleAgentRemote;
using Xunit;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.GameServices
{
    public class GameUserCharacterHandlerTests
    {
        [Fact]
        public void The_agent_reply_or_the_character_data_becomes_the_user_character()
        {
            var log = ProgramLog.Listen();
            var handler = new GameUserCharacterHandler(ProgramLog.Handler);
            var user = new GameUser(null, "g1");

            handler.SetGameUserCharacter(user, new InstanceInfo { GameId = "g1", Return = "{ 'characterName': 'Ria', 'serverName': 'S1', 'loginAt': '2026-01-02T00:00:00' }" });
            Assert.Equal("Ria", user.GameUserCharacter.CharacterName);
            Assert.Equal("S1", user.GameUserCharacter.ServerName);
            Assert.Equal(2026, user.GameUserCharacter.UpdatedAt.Year);

            handler.SetGameUserCharacter(user, new InstanceInfo { GameId = "g1", Return = "not json" });
            Assert.Equal("Ria", user.GameUserCharacter.CharacterName);
            Assert.Single(log.Exceptions("[SetGameUserCharacter]"));

            handler.SetGameUserCharacter(user, new GameCharacterData { CharacterId = "c2", ServerId = "7" });
            Assert.Equal("c2", user.GameUserCharacter.CharacterId);
            Assert.Equal("7", user.GameUserCharacter.ServerId);
            handler.SetGameUserCharacter(user, (GameCharacterData) null);
            Assert.Null(user.GameUserCharacter);
        }
    }
}
