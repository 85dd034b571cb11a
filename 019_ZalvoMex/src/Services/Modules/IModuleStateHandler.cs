/*
 * Writes a module's update and run state into its service context: auto-update start and end,
 * status changes, and blocking by self-update status.
 */
using ZalvoMex.Models;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services.Modules
{
    public interface IModuleStateHandler
    {
        void AutoUpdateStarted(string gameId, bool autoRun);

        void AutoUpdateCompleted(string gameId);

        void ModuleServiceStatusChanged(string gameId, ModuleServiceStatus moduleServiceStatus);

        void ModuleDisabledStatusChanged(string gameId, SelfUpdateStatus selfUpdateStatus);
    }
}
