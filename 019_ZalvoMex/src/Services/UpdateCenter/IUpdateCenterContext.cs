using System;
using System.ComponentModel;
using Formula.Data.GameServices;
using ZalvoMex.Services.GameJobs;
using ReactiveUI;
using Formula.Core.Extensions;
using Formula.Updaters.Data;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using Splat;

namespace ZalvoMex.Services.UpdateCenter
{
    /// <summary>
    /// 업데이트 센터 컨텍스트
    /// </summary>
    public interface IUpdateCenterContext : INotifyPropertyChanged,IReactiveObject,INotifyPropertyChanging,IEnableLogger
    {
        /// <summary>
        ///  진행 컨텍스트
        /// </summary>
        IProgressContext ProgressContext { get; set; }

        /// <summary>
        /// 업데이트 모드
        /// </summary>
        UpdateMode UpdateMode { get; set; }

        /// <summary>
        /// 게임ID
        /// </summary>
        string GameId { get; }

        /// <summary>
        /// 서비스 상태
        /// </summary>
        GameServiceStatus ServiceStatus { get; set; }

        /// <summary>
        /// 마지막 오류 예외 핸들러
        /// </summary>
        IUpdateErrorHandler LastErrorHandler { get; set; }

        /// <summary>
        /// 업데이트 타겟 타입
        /// </summary>
        UpdateTargetType UpdateTargetType { get; set; }

        /// <summary>
        /// 업데이트 요청 타입
        /// </summary>
        UpdateRequestType UpdateRequestType { get; set; }

        /// <summary>
        /// 게임 로고
        /// </summary>
        string GameLogo { get; set; }

        /// <summary>
        /// 요청에 대한 정보
        /// </summary>
        UpdateCenterRequest UpdateCenterRequest { get; set; }

        /// <summary>
        /// 진행에 대한 정보
        /// </summary>
        UpdateProgressInfo ProgressInfo { get; set; }

        /// <summary>
        /// 델타 다운로드 바이트
        /// </summary>
        double DownloadDeltaBytes { get; set; }

        /// <summary>
        /// 최고 다운로드 바이트
        /// </summary>
        double PeakDownloadDeltaBytes { get; set; }

        /// <summary>
        /// 남은 시간
        /// </summary>
        TimeSpan RemainingTime { get; set; }

        /// <summary>
        /// 총 다운로드 바이트
        /// </summary>
        double TotalDownloadDeltaBytes { get; set; }

        /// <summary>
        /// 추가 캡쳐 횟수
        /// </summary>
        double DeltaCaptureCount { get; set; }

        /// <summary>
        /// 쓰기 델타 바이트
        /// </summary>
        double DiskWriteDeltaBytes { get; set; }

        /// <summary>
        /// The update still waiting without a priority; null when there is none.
        /// </summary>
        Formula.Data.Game.Update UnprioritizedUpdate { get; }
    }
}
