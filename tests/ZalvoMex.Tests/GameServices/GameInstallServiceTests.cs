using System;
using System.IO;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Updaters.Data;
using Formula.Updaters.Exceptions;
using Xunit;
using ZalvoMex.Managers;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.UpdateSystem;
using ZalvoMex.Tests.ViewCore;
using Game = Formula.Data.Models.Game;

namespace ZalvoMex.Tests.GameServices
{
    public class GameInstallServiceTests
    {
        /// <summary>An update server that fails the first answers it is asked for.</summary>
        private sealed class Sizes : IUpdateInfoChecker
        {
            public int Failures;
            public int Asked;
            public Task<string> GetFullDownloadSizeAsync(Game game, int? timeoutSeconds = null)
            {
                Asked++;
                Assert.Equal(10, timeoutSeconds);
                if (Asked <= Failures) throw new UpdateSystemException(null, "timeout");
                return Task.FromResult("1234");
            }

            public Task<string> GetPurpleUpdateVersionAsync(Game game) => throw new NotImplementedException();
            public Task<int> GetPurpleMajorVersionAsync(Game game) => throw new NotImplementedException();
            public Task<bool> NeedsUpdateAsync(Game game) => throw new NotImplementedException();
            public Task<GameExecutionInfo> GetGameExecutionInfoAsync(Game game) => throw new NotImplementedException();
            public Task<string> GetInstallArgumentsAsync(Game game) => throw new NotImplementedException();
            public Task<string> GetInstallFileNameAsync(Game game) => throw new NotImplementedException();
            public Task<bool> ValidFilesHashAsync(Game game) => throw new NotImplementedException();
            public Task<bool> ValidFilesHashAsync(Game game, string path) => throw new NotImplementedException();
            public Task<int> GetLocalGlobalVersionAsync(Game game) => throw new NotImplementedException();
            public Task<bool> NeedsLanguagePakUpdateAsync(Game game) => throw new NotImplementedException();
            public Task<int> GetLatestGlobalVersionAsync(Game game) => throw new NotImplementedException();
            public Task<bool> IsUseValidFilesHashAsync(Game game) => throw new NotImplementedException();
            public Task<InstallPackageInfo> GetInstallPackageInfoAsync(Game game) => throw new NotImplementedException();
            public Task<CompanyServiceInfo> GetCompanyServiceInfoAsync(Game game) => throw new NotImplementedException();
        }

        [Fact]
        public async Task Sizes_come_from_the_update_server_with_retries_and_from_the_drive()
        {
            var games = new Manager<Game>();
            games.Add("g1", new Game { GameId = "g1" });
            var sizes = new Sizes { Failures = 2 };
            var service = new GameInstallService(new RecordingLogHandler(), new PurpleDataManager(games), sizes);

            Assert.Equal(1234, await service.GetInstalledFullSizeWithTimeOutAsync("g1"));
            Assert.Equal(3, sizes.Asked);
            sizes.Asked = 0;
            sizes.Failures = 3;
            Assert.Equal(service.NoSize, await service.GetInstalledFullSizeWithTimeOutAsync("g1"));
            Assert.Equal(3, sizes.Asked);
            Assert.Equal(service.NoSize, await service.GetInstalledFullSizeWithTimeOutAsync("unknown"));

            Assert.True(service.GetAvailableDiskSize(Path.GetTempPath()) > 0);
            Assert.Equal(service.NoSize, service.GetAvailableDiskSize(""));
        }
    }
}
