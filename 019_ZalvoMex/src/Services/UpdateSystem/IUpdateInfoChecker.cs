/*
 * Answers update questions about a game: whether it needs an update, its file hashes, its local
 * and latest versions, the download size, the install arguments and file name, and its execution
 * entries. UpdateInfoChecker forwards each one to the game's updater, which the updater manager
 * keeps per game id. The latest version, install arguments, install file name and execution
 * entries are all read from the service info that this updater fetches. The Purple version,
 * language-pack, hash-use and install-package queries throw NotSupportedException.
 */
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.Updaters;
using Formula.Updaters.Data;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.UpdateSystem
{
	using Game = Formula.Data.Models.Game;

	public interface IUpdateInfoChecker
	{
		Task<string> GetPurpleUpdateVersionAsync(Game game);
		
		Task<int> GetPurpleMajorVersionAsync(Game game);
		Task<bool> NeedsUpdateAsync(Game game);
		Task<GameExecutionInfo> GetGameExecutionInfoAsync(Game game);
		Task<string> GetInstallArgumentsAsync(Game game);
		Task<string> GetInstallFileNameAsync(Game game);

		Task<bool> ValidFilesHashAsync(Game game);
		Task<bool> ValidFilesHashAsync(Game game, string path);

		Task<int> GetLocalGlobalVersionAsync(Game game);
		Task<bool> NeedsLanguagePakUpdateAsync(Game game);

		Task<int> GetLatestGlobalVersionAsync(Game game);
		Task<string> GetFullDownloadSizeAsync(Game game, int? timeoutSeconds = null);
		Task<bool> IsUseValidFilesHashAsync(Game game);
		Task<InstallPackageInfo> GetInstallPackageInfoAsync(Game game);
		Task<CompanyServiceInfo> GetCompanyServiceInfoAsync(Game game);
	}

	/// <summary>
	/// Keeps no per-game state itself; the updater manager owns the updaters, each made on first
	/// use with Info-level logging.
	/// </summary>
	public class UpdateInfoChecker : IUpdateInfoChecker
	{
		private readonly ILogHandler _logHandler;
		private readonly IManager<Formula.Updaters.TinyUpdater> _tinyUpdaterManager;

		public UpdateInfoChecker(ILogHandler logHandler, IManager<Formula.Updaters.TinyUpdater> tinyUpdaterManager)
		{
			_logHandler = logHandler;
			_tinyUpdaterManager = tinyUpdaterManager;
		}

		/// <summary>
		/// One updater per game, made on first use.
		/// </summary>
		private Formula.Updaters.TinyUpdater GetTinyUpdater(Game game) =>
			_tinyUpdaterManager.GetOrAdd(game.GameId, () => TinyUpdaterFactory.Create(_logHandler, UpdateLogLevel.Info));

		/// <summary>
		/// The negation of the updater's latest-version check.
		/// </summary>
		public async Task<bool> NeedsUpdateAsync(Game game) => !await GetTinyUpdater(game).CheckLatestVersionAsync(game).ConfigureAwait(false);

		public Task<bool> ValidFilesHashAsync(Game game) => GetTinyUpdater(game).CheckFilesHashAsync(game);

		public Task<bool> ValidFilesHashAsync(Game game, string path) => GetTinyUpdater(game).CheckFilesHashAsync(game, path);

		public Task<int> GetLocalGlobalVersionAsync(Game game) => GetTinyUpdater(game).GetLocalVersionAsync(game);

		public Task<CompanyServiceInfo> GetCompanyServiceInfoAsync(Game game) => GetTinyUpdater(game).GetCompanyServiceInfoAsync(game);

		/// <summary>
		/// The service info's GlobalVersion, cast to int.
		/// </summary>
		public async Task<int> GetLatestGlobalVersionAsync(Game game) => (int)(await GetCompanyServiceInfoAsync(game).ConfigureAwait(false)).GlobalVersion;

		/// <summary>
		/// The only query here that passes a timeout on to the updater; null is passed on
		/// unchanged.
		/// </summary>
		public async Task<string> GetFullDownloadSizeAsync(Game game, int? timeoutSeconds = null) =>
			(await GetTinyUpdater(game).GetCompanyServiceInfoAsync(game, timeoutSeconds).ConfigureAwait(false)).FullDownloadSize;

		public async Task<string> GetInstallArgumentsAsync(Game game) => (await GetCompanyServiceInfoAsync(game).ConfigureAwait(false)).ExeArgument;

		public async Task<string> GetInstallFileNameAsync(Game game) => (await GetCompanyServiceInfoAsync(game).ConfigureAwait(false)).ExeFileName;

		// The updater library gives no source for the values below (launcher versions, the
		// package files, the language pack and hash-check flags): unsupported.
		public Task<string> GetPurpleUpdateVersionAsync(Game game) => throw new System.NotSupportedException();

		public Task<int> GetPurpleMajorVersionAsync(Game game) => throw new System.NotSupportedException();

		/// <summary>
		/// The execution entries of the game argument the update server gives.
		/// </summary>
		public async Task<GameExecutionInfo> GetGameExecutionInfoAsync(Game game)
		{
			// The ?. yields a null argument when the service info is null.
			var argument = (await GetCompanyServiceInfoAsync(game).ConfigureAwait(false))?.GameArgument;
			var parser = new Formula.Updaters.Parsers.GameArgumentParser();
			// Each bitness entry is null when the parser cannot read it from the argument, so a
			// caller may get either one, both or neither.
			return new GameExecutionInfo
			{
				Game64BitExecution = parser.TryParse<Game64BitExecution>(argument, out var x64) ? x64 : null,
				Game32BitExecution = parser.TryParse<Game32BitExecution>(argument, out var x86) ? x86 : null,
			};
		}

		public Task<bool> NeedsLanguagePakUpdateAsync(Game game) => throw new System.NotSupportedException();

		public Task<bool> IsUseValidFilesHashAsync(Game game) => throw new System.NotSupportedException();

		public Task<InstallPackageInfo> GetInstallPackageInfoAsync(Game game) => throw new System.NotSupportedException();
	}
}
