using Formula.Data.Game;
using ZalvoMex.Models.GameUsers;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using DynamicData;
using Formula.Data.Models;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 컨텍스트 인터페이스
    /// </summary>
    public interface IGameUserContext
    {
        /// <summary>
        /// 현재 활성화된 모든 사용자 컬렉션
        /// </summary>
        IEnumerable<GameUser> AllGameUsers { get; }

        /// <summary>
        /// 변경 스트리밍 현황
        /// </summary>
        event EventHandler<GameUser> StreamingChanged;

        /// <summary>
        /// 스트리밍 사용자 변경
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="userId">변경 사용자 아이디</param>
        /// <param name="isStreaming">스트리밍 지원 여부</param>
        void SetStreamingUser(string gameId, string userId, bool isStreaming);

        /// <summary>
        /// 게임 서브 사용자 정보 초기화 및 구축
        /// </summary>
        /// <param name="mainUser">메인 사용자</param>
        Task PopulateAsync(Services.SignIn.MainUser mainUser);

        /// <summary>
        /// 게임 사용자 데이터 초기화
        /// </summary>
        void Clear();

        /// <summary>
        /// 게임 사용자 컬렉션 변경 감지 옵저버블 객체
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>변경 데이터 옵저버블</returns>
        IObservable<IChangeSet<GameUser>> GetGameUsersChangeSetObservable(string gameId);


        /// <summary>
        /// 게임 사용자 컬렉션 변경 감지 옵저버블 객체
        /// </summary>
        /// <returns>변경 데이터 옵저버블</returns>
        IObservable<IChangeSet<GameUser>> GetGameUsersChangeSetObservable();
    }
}
