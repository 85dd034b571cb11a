using System;
using System.Threading.Tasks;
using ZalvoMex.Events;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 태스크 핸들러
    /// </summary>
    public interface ISelfUpdateTaskHandler : IDisposable
    {
        /// <summary>
        /// 업데이트 여부
        /// </summary>
        bool IsUpdating { get; }

        /// <summary>
        /// 셀프 업데이트 진행 변경 이벤트
        /// </summary>
        event EventHandler<SelfUpdateProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 셀프 업데이트 현재 상태 변경 이벤트
        /// </summary>
        event EventHandler<SelfUpdateEventArgs> StatusChanged;

        /// <summary>
        /// 셀프 업데이트 타입 설정
        /// </summary>
        /// <param name="selfUpdateType">셀프 업데이트 타입</param>
        void SetSelfUpdateType(SelfUpdateType selfUpdateType);

        /// <summary>
        /// 셀프 업데이트 시작
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task<bool> StartAsync(string gameId);

        /// <summary>
        /// 셀프 업데이트 중단
        /// </summary>
        Task StopAsync();
    }
}
