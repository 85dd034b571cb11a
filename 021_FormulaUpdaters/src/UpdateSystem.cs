namespace Formula.Updaters
{
    using Formula.Core.Extensions;
    using Formula.Data.Models;
    using Formula.Services.Log.Handlers;
    using Formula.Updaters.Data;
    using Formula.Updaters.Exceptions;
    using Formula.Updaters.Parsers;
    using Formula.Services.Log.Enums;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Synchronous TinyUpdater checks run on the thread pool and fail with a TimeoutException after
    /// five seconds.
    /// </summary>
    public class UpdateSystem : IUpdateSystem
    {
        private const int RequestTimeOutSeconds = 5;
        private readonly ILogHandler _logHandler;
        private readonly TinyUpdaterWrapper _tinyUpdaterWrapper;

        public UpdateSystem(ILogHandler logHandler)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            _tinyUpdaterWrapper = new TinyUpdaterWrapper();
        }

        /// <summary>
        /// Get company service info
        /// </summary>
        /// <param name="game">Game to use</param>
        /// <returns>Get CompanyServiceInfo instance</returns>
        public CompanyServiceInfo GetCompanyServiceInfo(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));

            CompanyServiceInfo serviceInfo = _tinyUpdaterWrapper.GetCompanyServiceInfo(game.UpdateServerAddress, game.GameId, (uint)game.UpdateServerCompanyId);
            // A null result means the address or game id was empty, and it is passed on as null. A
            // result with Success false becomes an UpdateSystemException.
            if (serviceInfo != null && !serviceInfo.Success)
            {
                throw new UpdateSystemException(serviceInfo.UpdateInfo, serviceInfo.Message);
            }

            return serviceInfo;
        }
        
        /// <summary>
        /// Get game argument info
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="game">Game</param>
        /// <returns>Get GameArgumentInfo instance</returns>
        public T GetGameArgument<T>(Game game) where T : class
        {
            var serviceInfo = GetCompanyServiceInfo(game);
            // A null service info gives null rather than an exception; a failed request still
            // throws from GetCompanyServiceInfo.
            if (serviceInfo == null)
            {
                return null;
            }

            return new GameArgumentParser().Parse<T>(serviceInfo.GameArgument);
        }

        /// <summary>
        /// Get game argument info
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="game">Game</param>
        /// <returns>Get GameArgumentInfo instance</returns>
        public bool TryGetGameArgumentInfo<T>(Game game, out T argument) where T : class
        {
            // Every exception, including a null game and a server failure, is swallowed and
            // reported as false.
            try
            {
                var serviceInfo = GetCompanyServiceInfo(game);
                if (null != serviceInfo) return new GameArgumentParser().TryParse(serviceInfo.GameArgument, out argument);
            }
            catch
            {
                // ignored
            }
            
            argument = null;
            return false;
        }

        public T GetFullDownloadUrlInfo<T>(Game game) where T : class
        {
            var serviceInfo = GetCompanyServiceInfo(game);
            if (string.IsNullOrEmpty(serviceInfo?.FullDownloadUrl))
            {
                return null;
            }

            // Only the ';'-separated parts that look like XML are tried. The first that holds T's
            // element wins. For "a; <x/> ;<y/>", "<x/>" is tried first.
            foreach (var xmlString in GetXmlStrings(serviceInfo.FullDownloadUrl))
            {
                if (new GameArgumentParser().TryParse(xmlString, out T value) && value != null)
                {
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Get game local version
        /// </summary>
        /// <param name="game">Game</param>
        /// <returns>game local version</returns>
        public int GetLocalVersion(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));
            return _tinyUpdaterWrapper.GetLocalVersion(game.InstallPath, game.GameId);
        }

        /// <summary>
        /// Get game updater status
        /// </summary>
        /// <param name="game">Game</param>
        /// <returns>game updater status</returns>
        public async Task<bool> NeedsUpdateAsync(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));
            // ConfigureAwait(false) keeps the continuation off the caller's context, so the
            // caller's context is not needed to finish the check.
            return await GetAsync(NeedsUpdate, game).ConfigureAwait(false);
        }

        /// <summary>
        /// Check hash sum
        /// </summary>
        /// <param name="game">Game</param>
        /// <returns>game hash check</returns>
        public async Task<bool> ValidFilesHashAsync(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));
            return await GetAsync(ValidFilesHash, game).ConfigureAwait(false);
        }

        /// <summary>
        /// Validate foder with language_pak files
        /// </summary>
        /// <param name="game">Game</param>
        public async Task<bool> NeedsLanguagePakUpdateAsync(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));
            return await GetAsync(NeedsLanguagePakUpdate, game).ConfigureAwait(false);
        }

        /// <summary>
        /// Get function async with timeout function
        /// </summary>
        /// <param name="handleFunc">Func to handle</param>
        /// <param name="game">Game</param>
        /// <returns>Task with bool</returns>
        private async Task<bool> GetAsync(Func<Game, bool> handleFunc, Game game)
        {
            var tcs = new TaskCompletionSource<bool>();
            var cts = new CancellationTokenSource();
            try
            {
                // The token is only checked before the work starts. Cancelling cannot stop a
                // native call that is already running, so that call may still finish after the
                // timeout.
                Task.Run(() => handleFunc(game), cts.Token).ContinueWith(t =>
                {
                    if (t.IsFaulted && t.Exception != null)
                    {
                        // The whole AggregateException is stored, so the await below rethrows it
                        // with the real error in InnerException.
                        tcs.TrySetException(t.Exception);
                        return;
                    }

                    // A cancelled task also counts as completed, and reading Result on it throws
                    // inside this continuation.
                    if (t.IsCompleted)
                    {
                        tcs.TrySetResult(t.Result);
                    }

                }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Current);

                // If the timeout fires first, the callback cancels the token. The catch block then
                // relies on tcs being cancelled to report a timeout.
                return await tcs.WithTimeout(TimeSpan.FromSeconds(RequestTimeOutSeconds), () => 
                {
                    cts.Cancel();
                }).Task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // A cancelled tcs is read as the timeout case; every other failure is wrapped with
                // the game.
                if (tcs.Task.IsCanceled)
                {
                    throw new TimeoutException(nameof(GetAsync));
                }

                // ex is usually the AggregateException, so its InnerException carries the original
                // error from the native call.
                throw new UpdateException(game, ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Get game updater status
        /// </summary>
        /// <param name="game">Game</param>
        /// <returns>game updater status</returns>
        private bool NeedsUpdate(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));

            LogTinyUpdateMethodEntry(game.GameId);

            // Hash checking is turned off for this check; file hashes are checked separately in
            // ValidFilesHash.
            var result = _tinyUpdaterWrapper.CheckLatestVersion(game.UpdateServerAddress, game.GameId, (uint)game.UpdateServerCompanyId, game.InstallPath, false, (uint)game.ForceGlobalVersion);

            LogTinyUpdateMethodExit(game.GameId);

            // The native call returns true when the install is up to date, so the result is
            // inverted to mean an update is needed.
            return !result;
        }

        /// <summary>
        /// Check hash sum
        /// </summary>
        /// <param name="game">Game</param>
        /// <returns>game hash check</returns>
        private bool ValidFilesHash(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));

            LogTinyUpdateMethodEntry(game.GameId);

            var result = _tinyUpdaterWrapper.CheckFilesHash(game.UpdateServerAddress, game.GameId, (uint)game.UpdateServerCompanyId, game.InstallPath);

            LogTinyUpdateMethodExit(game.GameId);

            return result;
        }

        /// <summary>
        /// Validate foder with language_pak files
        /// </summary>
        /// <param name="game">Game</param>
        /// <returns>language pak update status</returns>
        private bool NeedsLanguagePakUpdate(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));

            LogTinyUpdateMethodEntry(game.GameId);
            
            var languagePak = game.GetLanguagePak();
            var result = _tinyUpdaterWrapper.NeedsLanguagePakUpdate(game.GameId, game.InstallPath, languagePak);

            LogTinyUpdateMethodExit(game.GameId);

            // The wrapper's result is inverted. An empty language pak makes the wrapper return
            // false, so this returns true.
            return !result;
        }

        /// <summary>
        /// Convert string to split array xml string
        /// </summary>
        /// <param name="data">Data to parse</param>
        /// <returns>Array of parsed xml string</returns>
        private string[] GetXmlStrings(string data) =>
                data
                    .Split(';')
                    .Select(x => x.Trim())
                    .Where(x => x.StartsWith("<", StringComparison.OrdinalIgnoreCase) && x.EndsWith(">", StringComparison.OrdinalIgnoreCase))
                    .ToArray();

        /// <summary>
        /// Add log message for entry to method
        /// </summary>
        /// <param name="gameId">Game id</param>
        /// <param name="name">Method name</param>
        private void LogTinyUpdateMethodEntry(string gameId, [CallerMemberName] string name = null)
            => WriteLog($"[{name}][Entry]: {gameId}");

        /// <summary>
        /// Add log message for exit to method
        /// </summary>
        /// <param name="gameId">Game id</param>
        /// <param name="name">Method name</param>
        private void LogTinyUpdateMethodExit(string gameId, [CallerMemberName] string name = null)
            => WriteLog($"[{name}][Exit]: {gameId}");

        /// <summary>
        /// Add log message
        /// </summary>
        /// <param name="msg">Message</param>
        private void WriteLog(string msg)
        {
            // Every entry and exit line is written at Debug level under the GameUpdate tag.
            _logHandler.WriteLog($"[UpdateSystem]{msg}", LogType.Debug, tracker: "GameUpdate");
        }
    }
}
