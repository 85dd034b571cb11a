using System.Threading.Tasks;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="IModuleChecker"/> interface.
    /// </summary>
    public interface IModuleChecker
    {
        /// <summary>
        /// Checks the updating module.
        /// </summary>
        /// <param name="gameId">
        /// The game ID.
        /// </param>
        /// <returns>
        /// True if game is in the process of updating.
        /// </returns>
        Task<bool> CheckUpdatingAsync(string gameId);

        /// <summary>
        /// Returns whether the module for the game is currently running.
        /// </summary>
        Task<bool> CheckRunAsync(string gameId);

        /// <summary>
        /// Returns whether module updates should be skipped.
        /// </summary>
        bool CheckSkipUpdate();
    }
}
