using System;
using Formula.Services.Platform.Data;


namespace Formula.Services.Platform.Services
{
    /// <summary>
    ///     클라우드 저장소 파일 비교 결과
    /// </summary>
    public sealed class CloudSaveFileCompareResult
    {
        /// <summary>
        ///     클라우드 저장소 파일 비교 결과
        /// </summary>
        /// <param name="compareResultStatus">
        ///     <see cref="CloudFileCompareStatus" />
        /// </param>
        /// <param name="requestSyncDirection">
        ///     <see cref="FileSyncDirection" />
        /// </param>
        public CloudSaveFileCompareResult(CloudFileCompareStatus compareResultStatus,
                                          FileSyncDirection? requestSyncDirection = null,
                                          Uri downloadUri = null)
        {
            // RequestSyncDirection and DownloadUri are optional and stay null unless given.
            CompareResultStatus = compareResultStatus;
            RequestSyncDirection = requestSyncDirection;
            DownloadUri = downloadUri;
        }

        /// <summary>
        ///     <see cref="CloudFileCompareStatus" />
        /// </summary>
        public CloudFileCompareStatus CompareResultStatus { get; }

        /// <summary>
        ///     <see cref="FileSyncDirection" />
        /// </summary>
        public FileSyncDirection? RequestSyncDirection { get; }

        /// <summary>
        ///     <see cref="CloudFileCompareStatus.Conflict" /> 상태에서 충돌 다운로드 용
        /// </summary>
        public Uri DownloadUri { get; }
    }
}
