using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.GameJobs
{
    public class ModuleStateHandlerTests
    {
        [Fact]
        public void Update_and_self_update_states_reach_the_module_context()
        {
            using (var program = new ProgramStart().Start())
            {
                var handler = program.Get<IModuleStateHandler>();
                var context = program.Get<IModuleServiceContextManager>().Get("box");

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
