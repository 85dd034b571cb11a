using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Platform
{
    /// <summary>
    /// The sub-user store of the program's container, over its file storage.
    /// </summary>
    public class SubUserTests
    {
        private static UserInfo User(string id) => JsonConvert.DeserializeObject<UserInfo>($"{{\"_userId\":\"{id}\",\"_registeredGameList\":[{{\"_registeredGameId\":\"g-{id}\"}}]}}");

        private static GameUserInfo GameUser(string publisher, string name, string email) =>
            JsonConvert.DeserializeObject<GameUserInfo>($"{{\"_publisher\":\"{publisher}\",\"_userName\":\"{name}\",\"_email\":\"{email}\"}}");

        [Fact]
        public async Task Game_accounts_are_kept_per_publisher_and_name_and_registered_games_are_stored_with_the_user()
        {
            using (var start = new ProgramStart().Start())
            {
                var service = start.Get<ISubUserInfoService>();
                await service.AddOrUpdateGameUserInfoAsync(GameUser("p", "a", "a1@mail"));
                await service.AddOrUpdateGameUserInfoAsync(GameUser("p", "b", "b@mail"));
                await service.AddOrUpdateGameUserInfoAsync(GameUser("p", "a", "a2@mail"));
                await service.DeleteGameUserInfoAsync(GameUser("p", "b", null));
                Assert.Equal(JsonConvert.SerializeObject(new[] { GameUser("p", "a", "a2@mail") }), JsonConvert.SerializeObject(await service.GetGameUserInfosAsync()));

                var user = User("u1");
                service.UpdateRegisteredGame(user, "L2M", true);
                service.UpdateRegisteredGame(user, "g-u1", false);
                Assert.Equal(new[] { "L2M" }, user.RegisteredGameList.Select(x => x.RegisteredGameId));
                // Read back from storage (the cache cleared each time) once the save is written.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    service.Cleanup();
                    return service.GetAllAsync().Result.Count > 0;
                }, 20000));
                var stored = Assert.Single(await service.GetAllAsync());
                Assert.Equal(new[] { "L2M" }, stored.RegisteredGameList.Select(x => x.RegisteredGameId));
            }
        }
    }
}
