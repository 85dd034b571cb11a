/*
 * Answers two size questions before an install: the game's full download size from its update
 * server, and the free space on a target drive. Both return NoSize, -1, when the size cannot be
 * determined.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Updaters.Exceptions;
using Formula.Core.Handlers;
using Formula.Core.Types;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Services.UpdateSystem;
using Formula.Updaters.Data;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Install
{
    public class GameInstallService : IGameInstallService
    {
        /// <summary>
        /// Seconds allowed for each size request, passed to the update info checker.
        /// </summary>
        private const int DefaultTimeout = 10;

        private const int UpdateSystemReconnectCountLimit = 3;        

        private readonly ILogHandler _logHandler;

        private readonly IPurpleDataManager _purpleDataManager;

        private readonly IUpdateInfoChecker _updateInfoChecker;

        public GameInstallService(ILogHandler logHandler, IPurpleDataManager purpleDataManager, IUpdateInfoChecker updateInfoChecker)
        {
            _logHandler = logHandler;
            _purpleDataManager = purpleDataManager;
            _updateInfoChecker = updateInfoChecker;
        }

        public long NoSize => -1;

        /// <summary>
        /// The game's full size from its update server, each ask limited to DefaultTimeout seconds
        /// and tried again after a failure up to UpdateSystemReconnectCountLimit times.
        /// </summary>
        public async Task<long> GetInstalledFullSizeWithTimeOutAsync(string gameId)
        {
            var game = _purpleDataManager.GetGame(gameId);
            // A game id the data manager does not know skips the loop and returns NoSize.
            for (var count = 0; game != null && count < UpdateSystemReconnectCountLimit; count++)
            {
                try
                {
                    // A reply that is not a whole number is not treated as an error: the loop asks
                    // again within the same three tries. Example: three failed or unparsable
                    // replies give NoSize after three requests.
                    if (long.TryParse(await _updateInfoChecker.GetFullDownloadSizeAsync(game, DefaultTimeout).ConfigureAwait(false), out var size))
                    {
                        return size;
                    }
                }
                catch (UpdateSystemException e)
                {
                    // Only UpdateSystemException is caught; any other exception leaves the method.
                    _logHandler.WriteException(e, $"[{nameof(GetInstalledFullSizeWithTimeOutAsync)}] {gameId} {count}");
                }
            }

            return NoSize;
        }

        /// <summary>
        /// Free space of the path's drive; NoSize for a path with no drive.
        /// </summary>
        public long GetAvailableDiskSize(string path)
        {
            try
            {
                // A relative path is first made absolute against the current directory, so its
                // root is that directory's drive.
                return DeviceInfoHelper.GetDiskAvailableFreeSpace(Path.GetPathRoot(Path.GetFullPath(path)));
            }
            catch (Exception e) when (e is ArgumentException || e is IOException || e is NotSupportedException)
            {
                _logHandler.WriteException(e, $"[{nameof(GetAvailableDiskSize)}] {path}");
                return NoSize;
            }
        }
    }
}
