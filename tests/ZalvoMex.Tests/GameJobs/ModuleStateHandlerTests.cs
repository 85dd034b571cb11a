using System;
using Autofac;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.GameJobs
{
    public class ModuleStateHandlerTests
    {
        [Fact]
        public void Update_and_self_update_states_reach_the_module_context()
        {
            var log = new RecordingLogHandler();
            var dir = System.IO.Path.GetTempPath();
            using (var container = new ContainerBuilder().RegisterServices(AppCommandLine.GetOptions(new string[0]), log,
                       new AppConfigurationService(null, new Lazy<ILogHandler>(() => log), dir), new FileConfigurationService(log, "1.0.0", configDirectory: dir),
                       JsonConvert.DeserializeObject<LauncherAppConfig>("{}"), new FileStorageService(log), typeof(ModuleStateHandlerTests).Assembly).Build())
            {
                var handler = container.Resolve<IModuleStateHandler>();
                var context = container.Resolve<IModuleServiceContextManager>().Get("box");

                handler.AutoUpdateStarted("box", true);
                Assert.Equal(UpdateMode.Update, context.UpdateMode);
                Assert.Equal(ModuleExecuteOption.Background, context.AutoRunOption);
                Assert.Equal(ModuleServiceStatus.Updating, context.ServiceStatus);

                handler.ModuleServiceStatusChanged("box", ModuleServiceStatus.CompletedUpdate);
                handler.AutoUpdateCompleted("box");
                Assert.Equal(ModuleServiceStatus.CompletedUpdate, context.ServiceStatus);
                Assert.Equal(UpdateMode.None, context.UpdateMode);

                handler.ModuleDisabledStatusChanged("box", SelfUpdateStatus.CheckVersion);
                Assert.Equal(DisabledUpdateType.PurpleCheck, context.DisabledUpdateType);
                handler.ModuleDisabledStatusChanged("box", SelfUpdateStatus.CopyFiles);
                Assert.Equal(DisabledUpdateType.PurpleUpdate, context.DisabledUpdateType);
                handler.ModuleDisabledStatusChanged("box", SelfUpdateStatus.Finished);
                Assert.Equal(DisabledUpdateType.None, context.DisabledUpdateType);
            }
        }
    }
}
