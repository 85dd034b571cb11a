using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using Formula.Core.Helpers;
using Formula.Storage;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services
{
    public class SettingStorageTests : IDisposable
    {
        private readonly string _appName = "svc1-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            foreach (var path in new[] { DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        [Fact]
        public void User_setting_follows_the_loaded_user_and_clears()
        {
            using (var storage = new FileStorageService(ProgramLog.Handler))
            {
                storage.OpenStorage(_appName);
                var context = new UserSettingContext(new AppSettingService(storage, ProgramLog.Handler, new AppSettingMappingBuilder().Build()));

                context.LoadSetting("u1");
                var first = context.GetCurrentUserSetting();
                context.LoadSetting("u2");
                Assert.NotSame(first, context.GetCurrentUserSetting());
                context.LoadSetting("u1");
                Assert.Same(first, context.GetCurrentUserSetting());
                context.Clear();
                Assert.Null(context.GetCurrentUserSetting());
            }
        }

        [Fact]
        public async Task User_lists_are_kept_under_their_key_until_deleted()
        {
            using (var storage = new FileStorageService(ProgramLog.Handler))
            {
                storage.OpenStorage(_appName);
                var repository = new UserInfoRepository(ProgramLog.Handler, storage);

                Assert.Empty(await repository.GetAllAsync<string>("accounts"));
                await repository.AddOrUpdateAsync<IList<string>>("accounts", new List<string> { "a", "b" });
                Assert.Equal(new[] { "a", "b" }, await repository.GetAllAsync<string>("accounts"));
                Assert.Equal(7, await repository.GetOneOrDefaultValueAsync("missing", () => 7));
                await repository.DeleteAsync("accounts");
                Assert.Empty(await repository.GetAllAsync<string>("accounts"));
            }
        }
    }
}
