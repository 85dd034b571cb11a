using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Events;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Modules;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.GameJobs
{
    public class ModuleServiceTests : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ms-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly IContainer _container;

        public ModuleServiceTests()
        {
            var log = new RecordingLogHandler();
            var builder = new ContainerBuilder().RegisterServices(AppCommandLine.GetOptions(new string[0]), log,
                new AppConfigurationService(null, new Lazy<ILogHandler>(() => log), _dir), new FileConfigurationService(log, "1.0.0", configDirectory: _dir),
                JsonConvert.DeserializeObject<LauncherAppConfig>("{}"), new FileStorageService(log), typeof(ModuleServiceTests).Assembly);
            builder.RegisterInstance(new EventRecorder());
            _container = builder.Build();
        }

        public void Dispose()
        {
            _container.Dispose();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public async Task A_module_runs_through_its_games_executor_unless_it_is_updating()
        {
            var executors = _container.Resolve<IManager<IModuleExecutor>>();
            var running = new Executor();
            var blocked = new Executor();
            executors.Add("g1", running);
            executors.Add("g3", blocked);
            _container.Resolve<IManager<IModuleUpdater>>().Add("g3", new Updater());
            var service = _container.Resolve<IModuleService>();

            Assert.True(await service.ExecuteAsync("g1", new ModuleExecuteContext()));
            Assert.Equal(1, running.Runs);
            Assert.Equal(ModuleServiceStatus.Executed, service.GetModuleServiceContext("g1").ServiceStatus);
            // No executor for the game: nothing runs and the context says so.
            Assert.False(await service.ExecuteAsync("g2", new ModuleExecuteContext()));
            Assert.Equal(ModuleServiceStatus.FailedExecute, service.GetModuleServiceContext("g2").ServiceStatus);
            // A module still updating is not started.
            Assert.False(await service.ExecuteAsync("g3", new ModuleExecuteContext()));
            Assert.Equal(0, blocked.Runs);
            Assert.Equal(ModuleServiceStatus.None, service.GetModuleServiceContext("g3").ServiceStatus);
        }

        private sealed class Executor : IModuleExecutor
        {
            public int Runs { get; private set; }

            public Task<bool> ExecuteAsync(ModuleExecuteContext moduleExecuteContext)
            {
                Runs++;
                return Task.FromResult(true);
            }

            public Task<bool> ExitAsync() => Task.FromResult(true);

            public Task<bool> CheckRunAsync() => Task.FromResult(Runs > 0);
        }

        private sealed class Updater : IModuleUpdater
        {
            public string GameId => "g3";

            public Task<bool> CheckUpdatingAsync() => Task.FromResult(true);

            public Task<bool> StartUpdateAsync(UpdateMode updateMode) => Task.FromResult(true);

            public Task<bool> StopUpdateAsync() => Task.FromResult(true);

            public event EventHandler<ModuleUpdateEventArgs> ModuleUpdateStatusChanged { add { } remove { } }
        }
    }
}
