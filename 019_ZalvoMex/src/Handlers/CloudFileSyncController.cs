using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;
using Formula.View.Core;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Handlers
{
    /// <summary>
    /// The program's cloud file sync: the newer save wins, and when the local save is newer than
    /// the cloud's the user chooses in the conflict view.
    /// </summary>
    public class CloudFileSyncController : ICloudFileSyncController
    {
        private readonly ILogHandler _logHandler;
        private readonly INavigateService _navigateService;

        public CloudFileSyncController(ILogHandler logHandler, INavigateService navigateService)
        {
            _logHandler = logHandler;
            _navigateService = navigateService;
        }

        /// <summary>
        /// The save chosen is downloaded or uploaded; a conflict closed without a choice moves
        /// nothing (Canceled).
        /// </summary>
        public async Task<CloudFileCompareStatus> SyncAsync(ICloudUserService cloudUserService, GameInfo gameInfo)
        {
            var compare = await cloudUserService.CompareLastSaveFileAsync(gameInfo,
                (localDateTime, cloudDateTime, game) => ChooseAsync(game.TitleInfo?.GameTitle ?? game.AppGroupCode, localDateTime, cloudDateTime)).ConfigureAwait(false);
            _logHandler.WriteLog($"[{nameof(CloudFileSyncController)}] {gameInfo.AppGroupCode}: {compare.CompareResultStatus} {compare.RequestSyncDirection}");
            if (compare.CompareResultStatus == CloudFileCompareStatus.Success)
            {
                if (compare.RequestSyncDirection == FileSyncDirection.LocalToCloud)
                    await cloudUserService.UploadSaveFilesAsync(gameInfo).ConfigureAwait(false);
                else if (compare.RequestSyncDirection == FileSyncDirection.CloudToLocal)
                    await cloudUserService.DownloadLastSaveFileAsync(gameInfo, compare.DownloadUri).ConfigureAwait(false);
            }
            return compare.CompareResultStatus;
        }

        /// <summary>
        /// The conflict view opens over the window; the task gives what the user chose there.
        /// </summary>
        protected virtual async Task<FileSyncDirection?> ChooseAsync(string gameName, DateTime localDateTime, DateTime cloudDateTime)
        {
            Task<FileSyncDirection?> choice = null;
            await AdornerContentHostViewModel.ShowAsync<ConflictSaveFileViewModel>(viewModel => choice = viewModel.ChooseAsync(gameName, localDateTime, cloudDateTime))
                .ConfigureAwait(false);
            return await choice.ConfigureAwait(false);
        }
    }
}
