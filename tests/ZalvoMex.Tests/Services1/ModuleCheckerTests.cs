using System;
using System.Threading.Tasks;
using Xunit;
using ZalvoMex.Events;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Modules;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.Services1
{
    public class ModuleCheckerTests
    {
        private sealed class Updater : IModuleUpdater
        {
            public string GameId => "box";
            public Task<bool> CheckUpdatingAsync() => Task.FromResult(true);
            public Task<bool> StartUpdateAsync(UpdateMode updateMode) => Task.FromResult(true);
            public Task<bool> StopUpdateAsync() => Task.FromResult(true);
            public event EventHandler<ModuleUpdateEventArgs> ModuleUpdateStatusChanged;
        }

        private sealed class Executor : IModuleExecutor
        {
            public Task<bool> ExecuteAsync(ModuleExecuteContext moduleExecuteContext) => Task.FromResult(true);
            public Task<bool> ExitAsync() => Task.FromResult(true);
            public Task<bool> CheckRunAsync() => Task.FromResult(true);
        }

        private sealed class Roles : IRoleOptionProvider
        {
            public bool GetNoMobileConfig() => false;
            public bool GetNoSelfUpdate() => false;
            public bool GetNoSwitchUpdate() => false;
            public bool GetNoModuleUpdate() => true;
        }

        [Fact]
        public async Task Module_state_comes_from_the_game_own_updater_and_executor()
        {
            var log = new RecordingLogHandler();
            var executors = new Manager<IModuleExecutor>();
            var updaters = new Manager<IModuleUpdater>();
            executors.Add("box", new Executor());
            updaters.Add("box", new Updater());
            var processors = new ModuleProcessorManager(log, executors, updaters);
            var checker = new ModuleChecker(log, processors, null, new Roles());

            Assert.True(await checker.CheckUpdatingAsync("box"));
            Assert.True(await checker.CheckRunAsync("box"));
            Assert.False(await checker.CheckUpdatingAsync("other"));
            Assert.False(await checker.CheckRunAsync("other"));
            Assert.True(checker.CheckSkipUpdate());

            processors.Clear();
            Assert.False(await checker.CheckRunAsync("box"));
        }
    }
}
