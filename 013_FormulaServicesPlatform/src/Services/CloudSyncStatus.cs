namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// These values are separate from CloudSyncDisplayStatus, so map between the two explicitly and
    /// never by casting.
    /// </summary>
    public enum CloudSyncStatus
    {
        FileSizeExceedError = -200,
        ServerError = -102,
        UploadError = -101,   // 업로드 실패
        DownloadError = -100, // 다운로드 실패
        Canceled = 0,       // 사용자가 동기화를 진행하지 않게 함
        Success = 1         // 성공
    }
}
