/*
 * Finds a game's module updater and executor by game id, and drops them all.
 */
namespace ZalvoMex.Services.Modules
{
    public interface IModuleProcessorManager
    {
        IModuleUpdater GetModuleUpdater(string gameId);

        IModuleExecutor GetModuleExecutor(string gameId);

        void Clear();
    }
}
