using ZalvoMex.Models;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleStateHandler"/> class.
    /// </summary>
    // ReSharper disable once ClassNeverInstantiated.Global
    public class ModuleStateHandler : IModuleStateHandler
    {
        /// <summary>
        /// Writes state changes into the matching module context.
        /// </summary>
        private readonly IModuleServiceContextManager _moduleServiceContextManager;

        public ModuleStateHandler(IModuleServiceContextManager moduleServiceContextManager)
        {
            _moduleServiceContextManager = moduleServiceContextManager;
        }

        /// <summary>
        /// A module that runs after its update runs in the background.
        /// </summary>
        public void AutoUpdateStarted(string gameId, bool autoRun)
        {
            var context = _moduleServiceContextManager.Get(gameId);
            context.UpdateMode = UpdateMode.Update;
            context.AutoRunOption = autoRun ? ModuleExecuteOption.Background : ModuleExecuteOption.Foreground;
            context.ServiceStatus = ModuleServiceStatus.Updating;
        }

        public void AutoUpdateCompleted(string gameId)
        {
            _moduleServiceContextManager.Get(gameId).UpdateMode = UpdateMode.None;
        }

        public void ModuleServiceStatusChanged(string gameId, ModuleServiceStatus moduleServiceStatus)
        {
            _moduleServiceContextManager.Get(gameId).ServiceStatus = moduleServiceStatus;
        }

        /// <summary>
        /// A launcher version check or self-update blocks module updates, as it does game updates.
        /// </summary>
        public void ModuleDisabledStatusChanged(string gameId, SelfUpdateStatus selfUpdateStatus)
        {
            _moduleServiceContextManager.Get(gameId).DisabledUpdateType =
                selfUpdateStatus == SelfUpdateStatus.CheckVersion ? DisabledUpdateType.PurpleCheck
                : selfUpdateStatus == SelfUpdateStatus.CopyFiles || selfUpdateStatus == SelfUpdateStatus.CheckFiles || selfUpdateStatus == SelfUpdateStatus.Updating
                    ? DisabledUpdateType.PurpleUpdate
                : DisabledUpdateType.None;
        }
    }
}
