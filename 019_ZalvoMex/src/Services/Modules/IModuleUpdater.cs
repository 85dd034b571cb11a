using System;
using System.Threading.Tasks;
using ZalvoMex.Events;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="IModuleUpdater"/> interface.
    /// </summary>
    public interface IModuleUpdater
    {
        /// <summary>
        /// Gets the game ID.
        /// </summary>
        /// <value>The game ID.</value>
        string GameId { get; }

        /// <summary>
        /// Checks the updating async.
        /// </summary>
        /// <returns>The updating async.</returns>
        Task<bool> CheckUpdatingAsync();

        /// <summary>
        /// Starts the update async.
        /// </summary>
        /// <returns>The update async.</returns>
        /// <param name="updateMode">Update mode.</param>
        Task<bool> StartUpdateAsync(UpdateMode updateMode);

        /// <summary>
        /// Stops the update async.
        /// </summary>
        /// <returns>The update async.</returns>
        Task<bool> StopUpdateAsync();

        /// <summary>
        /// Raised as the update status changes; subscribers get progress and results.
        /// </summary>
        event EventHandler<ModuleUpdateEventArgs> ModuleUpdateStatusChanged;
    }
}
