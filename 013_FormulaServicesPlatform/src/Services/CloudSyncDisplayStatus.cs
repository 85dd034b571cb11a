namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// CloudSync 아이콘 표시를 위한 상태 값
    /// </summary>
    public enum CloudSyncDisplayStatus
    {
        /// <summary>
        /// Errors are negative, Off is 0 and active states are positive, so a sign test separates
        /// failure, idle and busy.
        /// </summary>
        FileSizeExceedError = -100,  // 파일 사이즈 오버
        UploadError = -2,       // 업로드 오류
        DownloadError = -1,     // 다운로드 오류
        Off = 0,                // 서버에 파일이 없거나, 파일이 없거나, 항목이 꺼져 있거나, 클라우드를 사용할 수 없는 등
        Done = 1,               // 파일이 클라우드에 존재
        Syncing = 2,            // 클라우드에 파일 동기화 중
        Comparing = 3,          // 클라우드와 로컬에 있는 파일간 비교 중
    }
}
