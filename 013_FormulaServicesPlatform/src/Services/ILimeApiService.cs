using Formula.Services.Platform.Data.Lime;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Lime 서버 API Call
    /// </summary>
    internal interface ILimeApiService
    {
        /// <summary>
        /// 체크포인트 업로드 ticket 요청
        /// </summary>
        /// <returns>체크포인트 업로드 ticket 응답</returns>
        Task<CheckpointUploadResponse> GetCheckpointUploadUrlAsync();
        
        /// <summary>
        /// 체크포인트 다운로드 시작 요청
        /// </summary>
        /// <param name="request">체크포인트 다운로드 시작 요청</param>
        Task<bool> PostCheckpointDownloadUrlAsync(CheckpointDownloadRequest request);
        
        /// <summary>
        /// 체크포인트 다운로드 URL 요청
        /// </summary>
        /// <param name="request">체크포인트 다운로드 URL 요청</param>
        /// <returns>체크포인트 다운로드 URL 응답</returns>
        Task<CheckpointDownloadResponse> GetCheckpointDownloadUrlAsync(CheckpointDownloadRequest request);

        /// <summary>
        /// Lime sync 상태 업데이트
        /// </summary>
        /// <param name="request">Lime sync 상태 요청</param>
        /// <param name="appGroupCode">게임 appGroupCode</param>
        /// <returns>성공시 true</returns>
        Task<bool> PostUpdateSyncStatusUrlAsync(UpdateSyncStatusRequest request, string appGroupCode);

        /// <summary>
        /// CloudSync에서 사용하는 Lime sync 상태 GET
        /// </summary>
        /// <param name="appGroupCode">게임 appGroupCode</param>
        /// <returns>동기화 상태 응답</returns>
        Task<LastSyncStatusResponse> GetLastSyncStatusUrlAsync(string appGroupCode);

        /// <summary>
        /// CloudSync 실행 시작상태 알림
        /// </summary>
        /// <param name="appGroupCode">게임 appGroupCode (ffxiv, aion2, tl, bns, bns_sea, pmis, lineage_m, lm_jp)</param>
        /// <returns>응답</returns>
        Task<bool> PostNotifyGameLaunchUrlAsync(string appGroupCode);
    }
}
