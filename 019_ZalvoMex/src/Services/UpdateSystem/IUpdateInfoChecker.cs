using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.Updaters;
using Formula.Updaters.Data;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.UpdateSystem
{
	using Game = Formula.Data.Models.Game;

	/// <summary>
	/// Reads version, install and hash data for a game from its updater.
	/// </summary>
	public interface IUpdateInfoChecker
	{
		Task<string> GetPurpleUpdateVersionAsync(Game game);
		
		Task<int> GetPurpleMajorVersionAsync(Game game);
		Task<bool> NeedsUpdateAsync(Game game);
		Task<GameExecutionInfo> GetGameExecutionInfoAsync(Game game);
		Task<string> GetInstallArgumentsAsync(Game game);
		Task<string> GetInstallFileNameAsync(Game game);

		/// <summary>
		/// The overload with a path checks files at that location instead of the default install
		/// folder.
		/// </summary>
		Task<bool> ValidFilesHashAsync(Game game);
		Task<bool> ValidFilesHashAsync(Game game, string path);

		Task<int> GetLocalGlobalVersionAsync(Game game);
		Task<bool> NeedsLanguagePakUpdateAsync(Game game);

		Task<int> GetLatestGlobalVersionAsync(Game game);
		/// <summary>
		/// Size is returned as text; a null timeout leaves the wait limit to the implementation.
		/// </summary>
		Task<string> GetFullDownloadSizeAsync(Game game, int? timeoutSeconds = null);
		Task<bool> IsUseValidFilesHashAsync(Game game);
		Task<InstallPackageInfo> GetInstallPackageInfoAsync(Game game);
		Task<CompanyServiceInfo> GetCompanyServiceInfoAsync(Game game);
	}

	public class UpdateInfoChecker : IUpdateInfoChecker
	{
		private readonly ILogHandler _logHandler;
		private readonly IManager<TinyUpdater> _tinyUpdaterManager;
	}
}
