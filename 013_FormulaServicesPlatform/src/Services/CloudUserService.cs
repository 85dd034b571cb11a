/*
 * Moves a game's save folder between the local machine and cloud storage. Uploads zip the save
 * folder into a temp archive, send it to an upload URI fetched from the Lime API, then register
 * the resulting download URI as a checkpoint for the game's app group. Downloads fetch a
 * checkpoint zip into the save folder, extract it to a subfolder and copy the contents back over
 * the saves. CompareLastSaveFileAsync picks the newest cloud checkpoint, compares it with the
 * newest local file time, and returns the URI that DownloadLastSaveFileAsync takes. Each operation
 * resolves the save folder on every call by putting the player's account id into a configured path
 * template.
 */
using System;
using System.Buffers;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Data.Game;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Lime;
using GameInfo = Formula.Data.Game.GameInfo;

namespace Formula.Services.Platform.Services
{
    public sealed class CloudUserService : ICloudUserService
    {
        /// <summary>
        /// Matches every file name. Together with TopDirectoryOnly below, files inside subfolders
        /// of the save folder are not counted when finding the newest local save.
        /// </summary>
        private const string FilePattern = "*";
        /// <summary>
        /// Subfolder created inside the save folder to hold an extracted download. It is deleted
        /// after each download, whether or not the download succeeded.
        /// </summary>
        private const string ExtractFolderName = "Extract";
        /// <summary>
        /// Placeholder in the configured save folder path. It is replaced with the player's game
        /// account id, so each account resolves to its own folder.
        /// </summary>
        private const string ReplaceAccountIdString = "{ACCOUNT_ID}";

        private readonly ApiGate _apiGate;
        private readonly ILimeApiService _limeApiService;
        private readonly ILogHandler _logHandler;

        public CloudUserService(ILogHandler logHandler, ApiGate apiGate)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
            // The Lime API client is built here from the same gate and log handler. All checkpoint
            // and sync-status calls therefore go through that gate.
            _limeApiService = new LimeApiService(apiGate, logHandler);

            // Identifies this machine to the server in sync-status updates. It is the machine
            // name, a colon, then the machine id read by the registry helper.
            DeviceId = $"{Environment.MachineName}:{Formula.Core.Helpers.RegistryHelper.GetMachineId(null)}";
        }

        public string DeviceId { get; }

        public async Task<CloudSyncStatus> UploadSaveFilesAsync(GameInfo gameInfo)
        {
            if (gameInfo == null)
            {
                throw new ArgumentNullException(nameof(gameInfo));
            }

            // This call sits outside the try below. A failure while resolving the folder path or
            // account id propagates to the caller instead of becoming UploadError.
            var gameSaveFolderPath = await GetGameSaveFolderPathAsync(gameInfo).ConfigureAwait(false);
            // Only top-level files are enumerated, so a folder holding only subfolders counts as
            // empty here. That case returns Success without contacting the server.
            if (string.IsNullOrEmpty(gameSaveFolderPath) == true ||
                Directory.Exists(gameSaveFolderPath) == false ||
                Directory.EnumerateFiles(gameSaveFolderPath).Any() == false)
            {
                this.WriteLog($"[{nameof(UploadSaveFilesAsync)}][{gameInfo}] Game save folder is empty or does not exist.");
                return CloudSyncStatus.Success; // Nothing to upload, no files available
            }

            var tempDirectoryPath = System.IO.Path.GetTempPath();
            // A fresh GUID name keeps concurrent uploads from colliding in the shared temp folder.
            var archivePath = System.IO.Path.Combine(tempDirectoryPath, $"{Guid.NewGuid()}.zip");
            var uploadResult = CloudSyncStatus.Success;
            try
            {

                // includeBaseDirectory is false, so archive entries are relative to the save
                // folder and extract straight into it on download. Entry names are written as
                // UTF-8.
                ZipFile.CreateFromDirectory(gameSaveFolderPath, archivePath, CompressionLevel.Optimal, false, System.Text.Encoding.UTF8);
                uploadResult = await UploadFileAsync(gameInfo.AppGroupCode, archivePath)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // A failure while zipping is reported as an upload error.
                this.WriteException(ex, nameof(UploadSaveFilesAsync));
                uploadResult = CloudSyncStatus.UploadError;
            }
            finally
            {
                // Runs after both success and failure, so the temp archive never outlives the
                // call. Delete errors are logged, not thrown.
                SafeFileDelete(archivePath);
            }

            return uploadResult;
        }

        public async Task<CloudSaveFileCompareResult> CompareLastSaveFileAsync(
            GameInfo gameInfo, 
            Func<DateTime, DateTime, GameInfo, Task<FileSyncDirection?>> onFileConflictAsyncFunc)
        {
            if (gameInfo == null)
            {
                throw new ArgumentNullException(nameof(gameInfo));
            }
            if (onFileConflictAsyncFunc == null)
            {
                throw new ArgumentNullException(nameof(onFileConflictAsyncFunc));
            }

            var localSaveFiles = await GetLocalSaveFilesAsync(gameInfo).ConfigureAwait(false);
            // With no local files the time falls back to DateTime.MinValue. Any cloud checkpoint
            // then counts as newer and is chosen for download.
            var localLastWriteTime = localSaveFiles.Length > 0 ? localSaveFiles.Max(x => x.LastWriteTime) : DateTime.MinValue;
            try
            {
                var saveFiles = await GetCloudSaveFilesAsync(gameInfo.AppGroupCode).ConfigureAwait(false);
                // Sorting ascending by creation time and taking the last element gives the newest
                // checkpoint. It is null when the server lists none.
                var lastUploadFile = saveFiles.OrderBy(x => x.DateCreated).LastOrDefault();

                // Exact equality means the local files already match the newest checkpoint. There
                // is nothing to sync, so no URI is returned.
                if (lastUploadFile is null || localLastWriteTime == lastUploadFile.DateCreated)
                {
                    return new CloudSaveFileCompareResult(CloudFileCompareStatus.NotApplicable, null, null);
                }

                var compareStatus = CloudFileCompareStatus.Success;
                // This is the default when the cloud copy is newer: download without asking. Only
                // a newer local copy goes to the conflict callback below.
                var compareStorageDirection = FileSyncDirection.CloudToLocal;
                if (localLastWriteTime > lastUploadFile.DateCreated)
                {
                    // 로컬 파일이 더 최신 파일 일 경우에는 사용자 선택을 기다림
                    var syncDirection = await onFileConflictAsyncFunc(localLastWriteTime, lastUploadFile.DateCreated, gameInfo).ConfigureAwait(false);
                    // A null answer from the callback means no choice was made. The direction
                    // stays CloudToLocal but the status becomes Canceled, so callers must check
                    // the status before acting on the direction.
                    if (syncDirection != null)
                    {
                        compareStatus = CloudFileCompareStatus.Success;
                        compareStorageDirection = syncDirection.Value;
                    }
                    else
                    {
                        compareStatus = CloudFileCompareStatus.Canceled;
                    }
                }

                // Example: local newest 10:05 and cloud newest 10:00 consults the callback. Local
                // 09:00 and cloud 10:00 returns Success with CloudToLocal and the checkpoint's
                // download URI.
                return new CloudSaveFileCompareResult(compareStatus, compareStorageDirection, lastUploadFile.DownloadUri);
            }
            catch (Exception ex)
            {
                // Failures while listing cloud files end up here as Failed. Local listing failures
                // never do, since GetLocalSaveFilesAsync returns an empty array instead.
                this.WriteException(ex, nameof(CompareLastSaveFileAsync), LogType.Game);
                return new CloudSaveFileCompareResult(CloudFileCompareStatus.Failed, null, null);
            }
        }

        public async Task<CloudSyncStatus> DownloadLastSaveFileAsync(GameInfo gameInfo, Uri downloadUri)
        {
            if (gameInfo == null)
            {
                throw new ArgumentNullException(nameof(gameInfo));
            }
            if (downloadUri == null)
            {
                throw new ArgumentNullException(nameof(downloadUri));
            }

            try
            {
                // Any exception escaping the internal download becomes DownloadError, including a
                // failure to resolve the folder or account id.
                return await DownloadInternalAsync(gameInfo, downloadUri).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                this.WriteException(ex, nameof(DownloadLastSaveFileAsync));
                return CloudSyncStatus.DownloadError;
            }
        }

        public async Task<LastSyncStatusResponse> GetLastSyncStatusAsync(string appGroupCode)
        {
            if (string.IsNullOrWhiteSpace(appGroupCode))
            {
                throw new ArgumentNullException(nameof(appGroupCode));
            }

            try
            {
                return await _limeApiService.GetLastSyncStatusUrlAsync(appGroupCode).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                this.WriteException(ex, nameof(GetLastSyncStatusAsync));
                // On failure, callers receive the type's default value rather than an exception.
                return default;
            }
        }

        public async Task PostNotifyGameLaunchAsync(string appGroupCode)
        {
            if (string.IsNullOrWhiteSpace(appGroupCode))
            {
                throw new ArgumentNullException(nameof(appGroupCode));
            }

            try
            {
                await _limeApiService.PostNotifyGameLaunchUrlAsync(appGroupCode).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // The launch notification is best effort: errors are logged and swallowed.
                this.WriteException(e, nameof(PostNotifyGameLaunchAsync));
            }
        }

        public async Task DeleteLocalSaveFilesAsync(GameInfo gameInfo)
        {
            if (gameInfo == null)
            {
                // Unlike the other public methods, a null game here is logged instead of thrown.
                this.WriteException(new ArgumentNullException(nameof(gameInfo)), nameof(DeleteLocalSaveFilesAsync));
                return;
            }

            try
            {
                var gameSaveFolderPath = await GetGameSaveFolderPathAsync(gameInfo).ConfigureAwait(false);
                if (string.IsNullOrEmpty(gameSaveFolderPath) == true)
                {
                    this.WriteLog($"[{nameof(DeleteLocalSaveFilesAsync)}][{gameInfo}] Game save folder path is null or empty.");
                    return;
                }
                // Deletes the entire resolved save folder, not only its files. A later download
                // recreates it.
                DirectoryHelper.DeleteDirectory(gameSaveFolderPath, true);
            }
            catch (Exception ex)
            {
                this.WriteException(ex, nameof(DeleteLocalSaveFilesAsync));
            }
        }

        /// <summary>
        /// Notifies the server of the latest sync status.
        /// </summary>
        /// <param name="appGroupCode">The app group code for the request.</param>
        /// <param name="syncStatus">The last sync status to update.</param>
        /// <returns>True if the operation succeeds, otherwise false.</returns>
        private async Task<bool> UpdateSyncStatusAsync(string appGroupCode, SyncStatus syncStatus)
        {
            if (string.IsNullOrWhiteSpace(appGroupCode))
            {
                // Checked outside the try, so a blank code throws to the caller instead of
                // returning false.
                throw new ArgumentNullException(nameof(appGroupCode));
            }

            try
            {
                // The device id tells the server which machine reported the status.
                var request = new UpdateSyncStatusRequest(this.DeviceId, syncStatus);
                return await _limeApiService.PostUpdateSyncStatusUrlAsync(request, appGroupCode).ConfigureAwait(false);
            }
            catch(Exception ex)
            {
                this.WriteException(ex, nameof(UpdateSyncStatusAsync));
                return false;
            }
        }

        /// <summary>
        /// Uploads the file to the specified endpoint and returns the upload response.
        /// </summary>
        /// <param name="uploadBaseUri">The base URI of the FileUpload server.</param>
        /// <param name="uploadEndpoint">The endpoint to upload the file.</param>
        /// <param name="filePath">The file path of the file to upload.</param>
        /// <returns>A <see cref="Task{FileUploadResponse}"/> containing the upload response.</returns>
        private async Task<FileUploadResponse> FileUploadAsync(string uploadBaseUri, string uploadEndpoint, string filePath)
        {
            // The size is formatted in megabytes with at most three decimal places. It is used
            // only in log output.
            var fileSizeString = string.Format("{0:0.###}MB", new FileInfo(filePath).Length.ByteTo(DataUnit.MB));

            // A new transfer client is built for each upload, because the base URI comes from the
            // server on every request.
            var transferService = new FileTransferApiService(uploadBaseUri);

            WriteLog($"[{nameof(FileUploadAsync)}] uploadBaseUri: {uploadBaseUri}, uploadEndpoint: {uploadEndpoint}, filePath: {filePath}, FileSize: {fileSizeString}");
            try
            {
                var response = await transferService.UploadFileAsync<FileUploadResponse>(uploadEndpoint, filePath).ConfigureAwait(false);
                // A response with a result list counts as success, and each download URI is logged
                // with its expiry time.
                if (response?.UploadResultList is not null)
                {
                    var successInfoString =
                        $"[{nameof(FileUploadAsync)}] " +
                        $"AuthType: {response?.AuthType}{Environment.NewLine}{string.Join(Environment.NewLine, response.UploadResultList.Select(l => $"{l.DownloadUri} (~{l.ExpireAt})"))}";
                    WriteLog(successInfoString);
                }
                else if (response is not null) // Error occurred
                {
                    // A non-null response without a result list is treated as an error and
                    // reported twice: once as keyed properties and once as a game payload event. A
                    // null response is returned without extra logging here.
                    var propsResponse = new StringProps()
                        .Add("FilePath", filePath)
                        .Add("FileSize", fileSizeString)
                        .AddWithJsonString(nameof(response.Error), response);

                    this.WriteLog(key: "CloudSaveFileUploadFailed", props: propsResponse, logTypes: LogType.Game);
                    this._logHandler.WriteLog(
                        Log.Models.Logis.Payloads.GamePayload.CloudSaveFileUploadFailed(filePath, fileSizeString, response.ToString()));
                }

                // The response is returned as is, so callers inspect Error and UploadResultList
                // themselves. Exceptions give the default value instead.
                return response;
            }
            catch (Exception ex)
            {
                this.WriteException(ex, nameof(FileUploadAsync), LogType.Game);
                return default;
            }
        }

        private async Task<CloudSyncStatus> UploadFileAsync(string appGroupCode, string filePath)
        {
            this.UpdateSyncStatusAsync(appGroupCode, SyncStatus.InProgress);

            try
            {
                // The Lime API issues an upload URI for each checkpoint. It is then split into the
                // file transfer server's base and the endpoint path.
                var checkpointUploadResponse = await _limeApiService.GetCheckpointUploadUrlAsync().ConfigureAwait(false);
                var (fileTransferApiUri, uploadEndpoint) = GetBaseUriAndPath(checkpointUploadResponse.UploadUri);
                var uploadResponse = await FileUploadAsync(fileTransferApiUri, uploadEndpoint, filePath).ConfigureAwait(false);
                // A null response also lands here, since null != 0 is true, and
                // ConvertStatusFrom(null) then yields UploadError. A too-large-file code becomes
                // FileSizeExceedError.
                if (uploadResponse?.Error != 0)
                {
                    var status = ConvertStatusFrom(uploadResponse?.Error);
                    return status;
                }

                // Only the first upload result is registered as the checkpoint.
                var uploadResult = uploadResponse?.UploadResultList?.FirstOrDefault();
                if (uploadResult is null)
                {
                    return CloudSyncStatus.UploadError;
                }

                // The same request type used for listing is sent here with the uploaded file's
                // download URI, registering it under the app group.
                var checkpointDownloadRequest = new CheckpointDownloadRequest(appGroupCode, uploadResult.DownloadUri);
                var success = await _limeApiService.PostCheckpointDownloadUrlAsync(checkpointDownloadRequest).ConfigureAwait(false);
                if (success)
                {
                    this.UpdateSyncStatusAsync(appGroupCode, SyncStatus.Default);
                }
                // A failed registration means the file was uploaded but not recorded. That is
                // reported as ServerError rather than UploadError.
                return success ? CloudSyncStatus.Success : CloudSyncStatus.ServerError;
            }
            catch (Exception ex)
            {
                this.WriteException(ex, nameof(UploadFileAsync), LogType.Game);
                return CloudSyncStatus.UploadError;
            }
        }

        private async Task<CloudFileInfo[]> GetCloudSaveFilesAsync(string appGroupCode)
        {
            // Sent with no URI to ask for the app group's existing checkpoints.
            var request = new CheckpointDownloadRequest(appGroupCode, null);
            var downloadResponse = await _limeApiService.GetCheckpointDownloadUrlAsync(request).ConfigureAwait(false);
            // A null response or a null list becomes an empty array, which
            // CompareLastSaveFileAsync reads as no checkpoint.
            return downloadResponse?.DownloadInfoList ?? Array.Empty<CloudFileInfo>();
        }

        private async Task<FileInfo[]> GetLocalSaveFilesAsync(GameInfo gameInfo)
        {
            try
            {
                var gameSaveFolderPath = await GetGameSaveFolderPathAsync(gameInfo).ConfigureAwait(false);
                if (string.IsNullOrEmpty(gameSaveFolderPath) == true)
                {
                    this.WriteLog($"[{nameof(GetLocalSaveFilesAsync)}][{gameInfo}] Game save folder path is null or empty.");
                    return Array.Empty<FileInfo>();
                }

                var directoryInfo = new DirectoryInfo(gameSaveFolderPath);
                // Only top-level files count. A missing folder throws, which is caught below and
                // gives an empty array.
                return directoryInfo.GetFiles(FilePattern, SearchOption.TopDirectoryOnly);
            }
            catch (Exception ex)
            {
                this.WriteLog($"[{nameof(GetLocalSaveFilesAsync)}] Operation failed. Reason: {ex.Message}");
                return Array.Empty<FileInfo>();
            }
        }

        private async Task<CloudSyncStatus> DownloadInternalAsync(GameInfo gameInfo, Uri downloadUri)
        {
            var gameSaveFileFolder = await GetGameSaveFolderPathAsync(gameInfo).ConfigureAwait(false);
            if (string.IsNullOrEmpty(gameSaveFileFolder) == true)
            {
                this.WriteLog($"[{nameof(DownloadInternalAsync)}][{gameInfo}] Game save folder path is null or empty.");
                // An unresolved folder returns Success, matching how the upload path treats having
                // nothing to sync.
                return CloudSyncStatus.Success; // Nothing to download, no files available
            }

            // The zip is downloaded into the save folder itself under a GUID name. It is removed
            // in the finally block so it is not left among the saves.
            var downloadFilePath = $"{System.IO.Path.Combine(gameSaveFileFolder, $"{Guid.NewGuid()}.zip")}";
            var extractPath = $"{System.IO.Path.Combine(gameSaveFileFolder, ExtractFolderName)}";

            // Makes sure the save folder exists before the download writes into it, for example
            // after DeleteLocalSaveFilesAsync removed it.
            DirectoryHelper.CreateDirectory(gameSaveFileFolder);
            try
            {
                var (fileTransferUri, downloadEndpoint) = GetBaseUriAndPath(downloadUri);
                var transferService = new FileTransferApiService(fileTransferUri);
                var success = await transferService.DownloadFileAsync(downloadEndpoint, downloadFilePath).ConfigureAwait(false);
                if (success == false)
                {
                    // The transfer service reports failure by returning false. Throwing here sends
                    // that case down the same DownloadError path as other failures.
                    throw new FileNotFoundException(nameof(downloadFilePath));
                }

                // Extraction goes to a separate folder first, and copying runs only if it
                // succeeds. A corrupt archive therefore fails before any existing save is touched.
                ZipFile.ExtractToDirectory(downloadFilePath, extractPath, System.Text.Encoding.UTF8);
                DirectoryHelper.DirectoryCopy(extractPath, gameSaveFileFolder, true);

                return CloudSyncStatus.Success;
            }
            catch (Exception ex)
            {
                this.WriteException(ex, nameof(DownloadInternalAsync), LogType.Game);
                return CloudSyncStatus.DownloadError;
            }
            finally
            {
                // Cleanup removes the extract folder, then the archive, on both success and
                // failure.
                DirectoryHelper.DeleteDirectory(extractPath, true);
                SafeFileDelete(downloadFilePath);
            }
        }

        /// <summary>
        /// Used for archives whose removal must not change the operation's result. Missing files
        /// are skipped, and delete errors are only logged.
        /// </summary>
        private void SafeFileDelete(string path)
        {
            if (File.Exists(path) == true)
            {
                try
                {
                    File.Delete(path);
                }
                catch (Exception ex)
                {
                    this.WriteException(ex, nameof(SafeFileDelete));
                }
            }
        }

        private async Task<string> GetGameSaveFolderPathAsync(GameInfo gameInfo)
        {
            var accountId = await _apiGate.GetMyGameAccountIdAsync(gameInfo.AppGroupCode).ConfigureAwait(false);
            // Example: a template of Saves/{ACCOUNT_ID} with account id 42 gives Saves/42. The
            // result is null when no template is configured, which every caller treats as no
            // folder.
            return gameInfo.CloudInfo.PackageGameSaveFolderPath?.FullPath?.Replace(ReplaceAccountIdString, accountId);
        }

        private (string, string) GetBaseUriAndPath(Uri uri)
        {
            // Scheme, host and port make the base; the path keeps its query string.
            var baseUri = $"{uri.Scheme}://{uri.Authority}";
            // Example: an https URI on host h, port 8443, with path /a/b and query x=1 gives a
            // base of the scheme, "://" and h:8443, and a path of /a/b?x=1. A default port is left
            // out of Authority.
            var pathUri = uri.PathAndQuery;
            return (baseUri, pathUri);
        }

        private CloudSyncStatus ConvertStatusFrom(int? errorCode)
        {
            // Any integer is cast to the enum without validation, so unknown codes fall to the
            // default branch.
            var enumErrorCode = errorCode != null ? (SoltaLorErrorCodes)(int)errorCode : (SoltaLorErrorCodes?)null;
            switch (enumErrorCode)
            {
                // Only the too-large-file code gets its own status. A null code and every other
                // code become UploadError.
                case SoltaLorErrorCodes.NET_ERR_MEDIA_TOO_LARGE_FILE:
                    return CloudSyncStatus.FileSizeExceedError;
                default:
                    return CloudSyncStatus.UploadError;
            }
        }

        private void WriteLog(string message)
        {
            // Prefixes each message with the class name so these entries can be picked out in the
            // shared log.
            _logHandler.WriteLog($"[{nameof(CloudUserService)}]{message}");
        }

        private void WriteLog(string key, StringProps props, LogType logTypes = LogType.Data)
        {
            _logHandler.WriteLog(key, props, logTypes);
        }

        private void WriteException(Exception exception, string message, LogType logTypes = LogType.Data)
        {
            // The log type defaults to Data. Game-facing failures pass LogType.Game explicitly.
            _logHandler.WriteException(exception, $"[{nameof(CloudUserService)}]{message}", specificLogTypes: logTypes);
        }
    }
}
