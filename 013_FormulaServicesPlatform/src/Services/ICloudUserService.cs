using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Platform.Data.Lime;
using Formula.Services.Platform.Services;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Cloud save sync for a game. The usual order is to compare first, then download or upload as
    /// the chosen direction says.
    /// </summary>
    public interface ICloudUserService
    {
        /// <summary>
        /// 디바이스 ID
        /// </summary>
        string DeviceId { get; }

        /// <summary>
        /// 체크포인트 업로드
        /// </summary>
        /// <param name="gameInfo">게임 정보</param>
        /// <returns>업로드 결과</returns>
        Task<CloudSyncStatus> UploadSaveFilesAsync(GameInfo gameInfo);

        /// <summary>
        /// 최근 체크포인트 비교
        /// </summary>
        /// <param name="gameInfo">게임 정보</param>
        /// <param name="onFileConflictAsyncFunc">비교 후 Cloud, Local 파일 정보 반환 : args (DateTime: cloudDateTime, DateTime: localDateTime, GameInfo: gameInfo) | return (SyncDirection : 파일동기화 방법)</param>
        /// <returns>비교 결과</returns>
        Task<CloudSaveFileCompareResult> CompareLastSaveFileAsync(GameInfo gameInfo, Func<DateTime, DateTime, GameInfo, Task<FileSyncDirection?>> onFileConflictAsyncFunc);

        /// <summary>
        /// 최근 체크포인트 다운로드
        /// </summary>
        /// <param name="gameInfo">게임 정보</param>
        /// <param name="downloadUri">다운로드 URL</param>
        /// <returns>다운로드 결과</returns>
        Task<CloudSyncStatus> DownloadLastSaveFileAsync(GameInfo gameInfo, Uri downloadUri);

        /// <summary>
        /// 마지막 동기화 상태 조회
        /// </summary>
        /// <param name="appGroupCode">게임 appGroupCode</param>
        /// <returns>동기화 상태 응답</returns>
        Task<LastSyncStatusResponse> GetLastSyncStatusAsync(string appGroupCode);

        /// <summary>
        /// 게임 실행 시작을 알립니다.
        /// </summary>
        /// <param name="appGroupCode">게임 appGroupCode (ffxiv, aion2, tl, bns, bns_sea, pmis, lineage_m, lm_jp)</param>
        Task PostNotifyGameLaunchAsync(string appGroupCode);
        
        /// <summary>
        /// 캐싱되어 있는 게임 세이브 정보 삭제
        /// </summary>
        /// <param name="gameInfo">클라우드 세이브 정보가 삭제될 게임 코드</param>
        Task DeleteLocalSaveFilesAsync(GameInfo gameInfo);
    }
}
