using System;
using System.Threading.Tasks;
using ZalvoMex.Events;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 퍼플 업데이트 서비스
    /// </summary>
    public interface IPurpleUpdateService
    {
        /// <summary>
        /// 셀프 업데이트 타입
        /// </summary>
        SelfUpdateType SelfUpdateType { get; }

        /// <summary>
        /// 업데이트 여부
        /// </summary>
        bool IsUpdating { get; }

        /// <summary>
        /// 셀프 업데이트 현재 상태 변경 이벤트
        /// </summary>
        event EventHandler<SelfUpdateEventArgs> CurrentStatusChanged;

        /// <summary>
        /// 셀프 업데이트를 초기화함
        /// </summary>
        /// <param name="gameId">게임ID</param>
        void Init(string gameId);

        /// <summary>
        /// 셀프 업데이트 시작
        /// </summary>
        Task StartAsync();

        /// <summary>
        /// 셀프 업데이트 중단
        /// </summary>
        Task StopAsync();
    }
}
