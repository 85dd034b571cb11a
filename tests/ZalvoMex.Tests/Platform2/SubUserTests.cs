using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Formula.Core.Helpers;
using Formula.Data.Launcher;
using Formula.Services.Platform.Services;
using Formula.Storage;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.Platform2
{
    /// <summary>
    /// The sub-user store over the program's file storage, and the controller that keeps the
    /// agent's accounts in step with the sub users' game users.
    /// </summary>
    public class SubUserTests : IDisposable
    {
        private readonly string _appName = "platform2-" + Guid.NewGuid().ToString("N");
        private readonly RecordingLogHandler _log = new RecordingLogHandler();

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
                for (var i = 0; i < 50 && (await service.GetAllAsync()).Count == 0; i++) await Task.Delay(100);
                service.Cleanup();
                var stored = Assert.Single(await service.GetAllAsync());
                Assert.Equal(new[] { "L2M" }, stored.RegisteredGameList.Select(x => x.RegisteredGameId));
            }
        }

        [Fact]
        public async Task Sub_users_game_users_are_added_to_and_removed_from_the_agent_while_tracked()
        {
            var port = LocalHttpServer.FreePort();
            var apiGate = new ApiGate(_log, JsonConvert.DeserializeObject<LauncherAppConfig>("{\"ApiGate\":{\"Host\":\"http://127.0.0.1:" + port + "\",\"Port\":" + port + "}}").ApiGate, "app-1", null, 5);
            var cliGate = new CliGate(_log, JsonConvert.DeserializeObject<LauncherAppConfig>("{\"CliGate\":{\"Host\":\"127.0.0.1\",\"Port\":" + LocalHttpServer.FreePort() + "}}").CliGate, "app-1", "7", timeoutSeconds: 30);
            var ncClient = new NcClientFactory(null, _log).CreateNcClient(apiGate, cliGate);
            var subUsers = new SubUserInfoService(new UserInfoRepository(_log, null), _log);
            var agent = new FakeAgent();
            var provider = new GameUserProvider(null, _log);
            GameUserContext context = null;
            var controller = new SubUserController(new Lazy<IGameUserContext>(() => context), null, null, new Lazy<ILanleDorAgentService>(() => agent),
                new Lazy<ISubUserInfoService>(() => subUsers), _log);
            context = new GameUserContext(_log, controller, provider);
            var subUser = new SubUser(null, subUsers, ncClient, User("s1"));

            await provider.AddOrUpdateAsync(subUser, "L2M");
            await controller.PopulateAsync();
            await provider.AddSubUsersAsync(new GameUser(new MainUser(null, ncClient, User("m1")), "L2M"), new GameUser(subUser, "LM"));
            provider.RemoveUsers(subUser);
            controller.Clear();
            await provider.AddOrUpdateAsync(subUser, "AION");

            Assert.Equal(4, agent.Calls.Count);
            Assert.Equal(new[] { "+s1/L2M", "+s1/LM" }, agent.Calls.Take(2));
            Assert.Equal(new[] { "-s1/L2M", "-s1/LM" }, agent.Calls.Skip(2).OrderBy(x => x));
        }
    }
}
