using Formula.Data.Game;
using Formula.Data.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 컨텍스트 인터페이스
    /// </summary>
    public interface IGameContext
    {
        /// <summary>
        /// 선택 된 게임팟
        /// </summary>
        GamePods SelectedGamePod { get; }

        /// <summary>
        /// 선택 된 게임 아이디
        /// </summary>
        string SelectedGameId { get; }

        /// <summary>
        /// 선택된 게임 변경 이벤트
        /// </summary>
        event EventHandler<string> SelectedGameIdChanged;

        /// <summary>
        /// 데이터 제거
        /// </summary>
        void Clear();

        /// <summary>
        /// 게임 팟 포함 여부 확인
        /// </summary>
        /// <param name="gameId">확인 대상 게임 아이디</param>
        /// <returns>게임 팟 여부</returns>
        bool HasGame(string gameId);

        /// <summary>
        /// 게임 팟 포함 여부 확인
        /// </summary>
        /// <param name="gamePod">확인 대상 게임팟</param>
        /// <returns>게임 팟 포함 여부</returns>
        bool HasGamePod(GamePods gamePod);

        /// <summary>
        /// 전체 게임 조회
        /// </summary>
        /// <returns>전체 게임 컬렉션</returns>
        IEnumerable<IGameConfig> GetGameAll();
            
        /// <summary>
        /// 게임 팟 선택 게임 아이디 조회
        /// </summary>
        /// <param name="gamePod">게임 팟</param>
        /// <returns>선택된 게임 아이디</returns>
        string GetSelectedGameIdByGamePod(GamePods gamePod);

        /// <summary>
        /// 게임 아이디를 설정 시도
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>설정 여부</returns>
        bool TrySetSelectedGame(string gameId);

        /// <summary>
        /// 기본 게임 아이디 초기화
        /// </summary>
        Task InitializeDefaultGameIdsAsync();
    }
}
