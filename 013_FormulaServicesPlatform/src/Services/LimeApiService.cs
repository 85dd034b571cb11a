/*
 * Calls the cloud checkpoint endpoints through ApiGate for save-file upload, download, sync status
 * and game-launch notice. Each method fills its route template with an app group code if the
 * template needs one, makes a single call and logs what came back. Any exception, including one
 * thrown while building a log line, is logged through WriteException and turned into null or
 * false, so callers never see an exception. The two readonly fields set in the constructor are the
 * only state, and the code does not require the methods to be called in any order.
 */
using Formula.Services.Core.Extensions;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data.Lime;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// PC 클라우드 API 서비스.
    /// </summary>
    internal class LimeApiService : ILimeApiService
    {
        private readonly ApiGate _apiGate;
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Only this route has no "{0}" slot. The others get the app group code through
        /// string.Format, so a code "ABC" gives "/purple/v1.0/checkpoint/ABC/launch".
        /// </summary>
        private const string UploadUri = "/purple/v1.0/checkpoint/uploadUrl";
        /// <summary>
        /// The POST that asks for download info and the GET that reads it both use this route.
        /// </summary>
        private const string DownloadUri = "/purple/v1.0/checkpoint/{0}/downloadUrl";
        private const string UpdateSyncStatusUri = "/purple/v1.0/checkpoint/{0}/updateSyncStatus";
        private const string LastSyncStatusUri = "/purple/v1.0/checkpoint/{0}/lastSyncStatus";
        private const string NotifyGameLaunchUri = "/purple/v1.0/checkpoint/{0}/launch";

        /// <summary>
        /// API Service 생성자.
        /// </summary>
        /// <param name="apiGate">인증 프로세스를 포함한 API 호출기</param>
        /// <param name="logHandler">기록 유틸</param>
        /// <exception cref="ArgumentNullException">
        /// - <paramref name="apiGate"/> 또는 <paramref name="logHandler"/>가 <see langword="null"/>경우.
        /// </exception>
        public LimeApiService(ApiGate apiGate, ILogHandler logHandler)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        /// <summary>
        /// 업로드 URL 조회.
        /// </summary>
        /// <returns>업로드 정보</returns>
        public async Task<CheckpointUploadResponse> GetCheckpointUploadUrlAsync()
        {
            try
            {
                // If the call returns a null result, reading result.UploadUri on the next line
                // throws, and the catch below returns null.
                var result = await _apiGate.GetAsync<CheckpointUploadResponse>(UploadUri).ConfigureAwait(false);

                WriteLog($"[{nameof(GetCheckpointUploadUrlAsync)}] {nameof(result.UploadUri)}: {result.UploadUri}");

                return result;
            }
            catch (Exception exception)
            {
                // Network errors and deserialization errors are caught here too, so a null return
                // can mean any kind of failure.
                WriteException(exception, nameof(GetCheckpointUploadUrlAsync));

                return null;
            }
        }

        /// <summary>
        /// 다운로드 URL 체크 포인트 정보 생성 요청 
        /// </summary>
        /// <returns>체크 포인트 정보 생성 요청 여부</returns>
        public async Task<bool> PostCheckpointDownloadUrlAsync(CheckpointDownloadRequest request)
        {
            try
            {
                // A null request throws a NullReferenceException inside the try, and the method
                // returns false.
                var requestUri = string.Format(DownloadUri, request.AppGroupCode);

                var response = await _apiGate.PostAsync(requestUri, body: request)
                    .ConfigureAwait(false);

                // Only exactly 200 counts as success. A 204 or another 2xx returns false, and so
                // does a null response.
                var success = response?.StatusCode == HttpStatusCode.OK;

                return success;
            }
            catch (Exception exception)
            {
                WriteException(exception, nameof(PostCheckpointDownloadUrlAsync));

                return false;
            }
        }

        /// <summary>
        /// 다운로드 URL 조회.
        /// </summary>
        /// <returns>다운로드 정보</returns>
        public async Task<CheckpointDownloadResponse> GetCheckpointDownloadUrlAsync(CheckpointDownloadRequest request)
        {
            try
            {
                var requestUri = string.Format(DownloadUri, request.AppGroupCode);

                var result =
                    await _apiGate.GetAsync<CheckpointDownloadResponse>(requestUri)
                        .ConfigureAwait(false);

                // Writes the count, then one line per entry with a millisecond timestamp. A null
                // DownloadInfoList makes Select throw, so the method returns null even though the
                // call itself succeeded.
                WriteLog($"[{nameof(GetCheckpointDownloadUrlAsync)}] " +
                         $"{nameof(result.Count)}: {result.Count}{Environment.NewLine}" +
                         $"{string.Join(Environment.NewLine, result.DownloadInfoList.Select(i => $"[{i.DateCreated:yyyy-MM-dd HH:mm:ss.fff}] {i.DownloadUri}"))}");

                return result;
            }
            catch (Exception exception)
            {
                WriteException(exception, nameof(GetCheckpointDownloadUrlAsync));

                return null;
            }
        }

        /// <summary>
        /// 동기화 상태 업데이트 요청.
        /// </summary>
        /// <param name="request">저장 파일 동기화 정보</param>
        /// <returns>성공여부</returns>
        public async Task<bool> PostUpdateSyncStatusUrlAsync(
            UpdateSyncStatusRequest request,
            string appGroupCode)
        {
            try
            {
                var requestUri = string.Format(UpdateSyncStatusUri, appGroupCode);

                var response = await _apiGate.PostAsync(requestUri, body: request).ConfigureAwait(false);

                // The log line is written before the result is judged, so failed status updates
                // are logged with their StatusCode, DeviceId and SyncStatus.
                WriteLog($"[{nameof(PostUpdateSyncStatusUrlAsync)}] " +
                         $"{nameof(response.StatusCode)}: {response?.StatusCode} " +
                         $"appGroupCode: {appGroupCode} DeviceId: {request.DeviceId} " +
                         $"{nameof(request.SyncStatus)}: {request.SyncStatus}");

                // Same rule as the download request: anything other than 200, or a null response,
                // gives false.
                return response?.StatusCode == HttpStatusCode.OK;
            }
            catch (Exception exception)
            {
                WriteException(exception, nameof(PostUpdateSyncStatusUrlAsync));

                return false;
            }
        }

        /// <summary>
        /// 마지막 동기화 상태 조회.
        /// </summary>
        /// <returns>마지막 저장 파일 동기화 정보</returns>
        public async Task<LastSyncStatusResponse> GetLastSyncStatusUrlAsync(string appGroupCode)
        {
            try
            {
                var requestUri = string.Format(LastSyncStatusUri, appGroupCode);

                // Uses the untyped GetAsync so the status can be checked before deserializing. A
                // failure then yields a logged null instead of an exception.
                var response = await _apiGate.GetAsync(requestUri).ConfigureAwait(false);

                if (!response.IsSuccessful)
                {
                    // Logs the raw Content of the failed response because no typed result exists
                    // to log.
                    WriteLog($"[{nameof(GetLastSyncStatusUrlAsync)}] " +
                             $"IsSuccess: {response.IsSuccessful}, " +
                             $"Content: {response.Content}");

                    return null;
                }

                // Deserialize is an extension method from Formula.Services.Core.Extensions. A body
                // that does not parse throws here and ends in the catch.
                var result = response.Deserialize<LastSyncStatusResponse>();

                WriteLog($"[{nameof(GetLastSyncStatusUrlAsync)}] LastDeviceId: {result.LastDeviceId} " +
                         $"{nameof(result.LastCheckpointTime)}: {result.LastCheckpointTime} " +
                         $"{nameof(result.SyncStatus)}: {result.SyncStatus}");

                return result;
            }
            catch (Exception exception)
            {
                WriteException(exception, nameof(GetLastSyncStatusUrlAsync));

                return null;
            }
        }

        /// <summary>
        /// Game Launch Notify
        /// </summary>
        /// <returns>Notify 성공여부</returns>
        public async Task<bool> PostNotifyGameLaunchUrlAsync(string appGroupCode)
        {
            try
            {
                var requestUri = string.Format(NotifyGameLaunchUri, appGroupCode);

                // Sends the POST with no body. The launch notice is carried by the route alone.
                var result = await _apiGate.PostAsync(requestUri).ConfigureAwait(false);

                var success = result?.StatusCode == HttpStatusCode.OK;

                return success;
            }
            catch (Exception exception)
            {
                WriteException(exception, nameof(PostNotifyGameLaunchUrlAsync));

                return false;
            }
        }

        private void WriteLog(string message)
        {
            // Normal logs carry only LogType.CloudFile. Exceptions are tagged with the StoreAPI
            // and CloudFile flags together.
            _logHandler.WriteLog($"[LimeApiService]{message}", LogType.CloudFile);
        }

        private void WriteException(Exception exception, string message)
        {
            _logHandler.WriteException(exception, $"[LimeApiService]{message}", null, LogType.StoreAPI | LogType.CloudFile);
        }
    }
}
