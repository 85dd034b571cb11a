using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Storage;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.LogBackends
{
    public class FileStorageServiceTests : IDisposable
    {
        private readonly string _appName = "ZalvoMexTest-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            foreach (var path in new[] { DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
            {
                if (Directory.Exists(path)) Directory.Delete(path, true);
            }
        }

        [Fact]
        public async Task Objects_and_sign_in_data_are_kept_across_a_reopen()
        {
            using (var storage = new FileStorageService(ProgramLog.Handler))
            {
                storage.OpenStorage(_appName);
                var created = await storage.CreateAsync();
                await storage.AddOrUpdateObjectAsync("a", new Dictionary<string, int> { ["x"] = 1 });
                await storage.AddOrUpdateObjectAsync("b", new Dictionary<string, int> { ["y"] = 2 });
                await storage.AddOrUpdateObjectAsync("c", "text");
                await storage.DeleteObjectAsync("b");
                await storage.SaveSignInDataAsync("host-1", "secret-token");
                Assert.Equal(created, await storage.GetCreatedTimeAsync());
            }

            using (var storage = new FileStorageService(ProgramLog.Handler))
            {
                storage.OpenStorage(_appName);
                Assert.Equal(1, (await storage.GetObjectAsync<Dictionary<string, int>>("a"))["x"]);
                await Assert.ThrowsAsync<KeyNotFoundException>(() => storage.GetObjectAsync<Dictionary<string, int>>("b"));
                Assert.Single(await storage.GetAllObjectsAsync<Dictionary<string, int>>());
                Assert.Equal("fallback", storage.GetObjectOrDefaultValueSync("missing", () => "fallback"));
                Assert.Equal("fallback", storage.GetObjectSync<string>("missing"));

                var login = await storage.GetSignInDataAsync("host-1");
                Assert.Equal("host-1", login.UserName);
                Assert.Equal("secret-token", login.Password);

                await storage.DeleteSignInDataAsync("host-1");
                await Assert.ThrowsAsync<KeyNotFoundException>(() => storage.GetSignInDataAsync("host-1"));
            }

            // The secure store keeps the token encrypted on disk.
            var secret = File.ReadAllBytes(DirectoryHelper.GetAppDataPath(_appName, "SecretCache", "secret.db"));
            Assert.DoesNotContain("secret-token", System.Text.Encoding.UTF8.GetString(secret));
        }

        [Fact]
        public async Task DeleteAll_clears_the_open_stores_and_deletes_the_files_of_another_app()
        {
            using (var storage = new FileStorageService(ProgramLog.Handler))
            {
                storage.OpenStorage(_appName);
                await storage.AddOrUpdateObjectAsync("a", 1);
                await storage.SaveSignInDataAsync("h", "p");
                await storage.DeleteAllAsync();
                await Assert.ThrowsAsync<KeyNotFoundException>(() => storage.GetObjectAsync<int>("a"));
                await Assert.ThrowsAsync<KeyNotFoundException>(() => storage.GetSignInDataAsync("h"));
            }

            var blobFile = DirectoryHelper.GetLocalAppDataPath(_appName, "BlobCache", "blobs.db");
            Assert.True(File.Exists(blobFile));
            using (var other = new FileStorageService(ProgramLog.Handler))
            {
                other.OpenStorage(_appName + "-other");
                other.DeleteAll(_appName);
                other.DeleteAll(_appName + "-other");
            }

            Assert.False(File.Exists(blobFile));
            Directory.Delete(DirectoryHelper.GetLocalAppDataPath(_appName + "-other"), true);
            Directory.Delete(DirectoryHelper.GetAppDataPath(_appName + "-other"), true);
        }
    }
}
