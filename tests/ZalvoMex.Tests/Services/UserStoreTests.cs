using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Storage;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services
{
    public class UserStoreTests : IDisposable
    {
        private readonly string _appName = "svc1b-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            foreach (var path in new[] { DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        private static UserInfo User(string id) => JsonConvert.DeserializeObject<UserInfo>($"{{\"_userId\":\"{id}\",\"_email\":\"{id}@mail\",\"_registeredGameList\":[{{\"_registeredGameId\":\"g-{id}\"}}]}}");

        private static UserSession Session(string id) => JsonConvert.DeserializeObject<UserSession>($"{{\"_userId\":\"{id}\",\"_sessionId\":\"s-{id}\"}}");

        private MainUserInfoService Open(FileStorageService storage)
        {
            storage.OpenStorage(_appName);
            return new MainUserInfoService(new UserInfoRepository(ProgramLog.Handler, storage), ProgramLog.Handler, 2);
        }

        [Fact]
        public async Task Main_users_and_session_secrets_survive_a_reopen_and_the_cap_drops_the_earliest()
        {
            using (var storage = new FileStorageService(ProgramLog.Handler))
            {
                var service = Open(storage);
                await service.AddOrUpdateAsync(User("u1"), Session("u1"));
                await service.AddOrUpdateAsync(User("u2"), Session("u2"));
                await service.AddOrUpdateAsync(User("u2"), Session("u2"));
            }
            using (var storage = new FileStorageService(ProgramLog.Handler))
            {
                var service = Open(storage);
                var u1 = await service.GetOneAsync(x => x.UserId == "u1");
                Assert.Equal("u1@mail", u1.Email);
                Assert.Equal(JsonConvert.SerializeObject(User("u1")), JsonConvert.SerializeObject(u1));
                Assert.Equal("s-u1", (await service.GetSessionSecretAsync(u1)).SessionId);
                Assert.Equal(new[] { "u1", "u2" }, (await service.GetAllAsync()).Select(x => x.UserId));

                await service.AddOrUpdateAsync(User("u3"), Session("u3"));
                Assert.Equal(new[] { "u2", "u3" }, (await service.GetAllAsync()).Select(x => x.UserId));
                Assert.Null(await service.GetSessionSecretAsync(u1));

                await service.DeleteOneAsync("u2");
                service.Cleanup();
                Assert.Equal(new[] { "u3" }, (await service.GetAllAsync()).Select(x => x.UserId));
                await service.DeleteAllAsync();
                service.Cleanup();
                Assert.Empty(await service.GetAllAsync());
                Assert.Null(await service.GetSessionSecretAsync(User("u3")));
            }
        }
    }
}
