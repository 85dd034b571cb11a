using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Services.Platform.Services;
using Formula.Storage;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Platform2
{
    /// <summary>
    /// The sub-user store over the program's file storage.
    /// </summary>
    public class SubUserTests : IDisposable
    {
        private readonly string _appName = "platform2-" + Guid.NewGuid().ToString("N");
        private readonly Formula.Services.Log.Handlers.ILogHandler _log = ProgramLog.Handler;

        public void Dispose()
        {
            foreach (var path in new[] { DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        private static UserInfo User(string id) => JsonConvert.DeserializeObject<UserInfo>($"{{\"_userId\":\"{id}\",\"_registeredGameList\":[{{\"_registeredGameId\":\"g-{id}\"}}]}}");

        private static GameUserInfo GameUser(string publisher, string name, string email) =>
            JsonConvert.DeserializeObject<GameUserInfo>($"{{\"_publisher\":\"{publisher}\",\"_userName\":\"{name}\",\"_email\":\"{email}\"}}");

        [Fact]
        public async Task Game_accounts_are_kept_per_publisher_and_name_and_registered_games_are_stored_with_the_user()
        {
            using (var storage = new FileStorageService(_log))
            {
                storage.OpenStorage(_appName);
                var service = new SubUserInfoService(new UserInfoRepository(_log, storage), _log);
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
                for (var i = 0; i < 50; i++)
                {
                    service.Cleanup();
                    if ((await service.GetAllAsync()).Count > 0)
                        break;
                    await Task.Delay(100);
                }
                var stored = Assert.Single(await service.GetAllAsync());
                Assert.Equal(new[] { "L2M" }, stored.RegisteredGameList.Select(x => x.RegisteredGameId));
            }
        }
    }
}
