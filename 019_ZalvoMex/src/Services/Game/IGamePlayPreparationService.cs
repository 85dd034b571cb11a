using Formula.Agents.PririTro.Models;
using Formula.Data.Models;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using System;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 실행 준비 서비스 인터페이스
    /// </summary>
    public interface IGamePlayPreparationService
    {
        /// <summary>
        /// 고객 여부 확인
        /// </summary>
        /// <param name="gameId"> 게임 아이디</param>
        /// <returns>유료 여부 반환</returns>
        bool IsInternetCafeChargeable(string gameId);

        /// <summary>
        /// 인터넷 카페 충전 확인
        /// </summary>
        /// <param name="gameUser">게임 유저</param>
        /// <param name="beforeDecisionAction">의사 결정 이전 작업</param>
        /// <returns>충전 여부</returns>
        Task<bool> CheckInternetCafeChargeAsync(GameUser gameUser, Action<PurpleOnResponseCode> beforeDecisionAction = null);

        /// <summary>
        /// 모듈 업데이트 처리
        /// </summary>
        void ProcessModuleUpdate();

        /// <summary>
        /// 게임 실행 파일 검증
        /// </summary>
        /// <param name="gameUser">게임 유저 정보</param>
        /// <param name="game">게임 정보</param>
        /// <returns>게임 실행 파일 정보(실행 파일, 검증 완료 파일)</returns>
        Task<GameExeFileInfo> VerifyGameExeFileAsync(GameUser gameUser, Formula.Data.Models.Game game);

        /// <summary>
        /// 게임 사용자 유효성 확인 
        /// </summary>
        /// <param name="gameUser">확인할 게임/만료된 서브 사용자</param>
        /// <returns>유효성 확인 결과</returns>
        Task<bool> VerifyGameUserAsync(GameUser gameUser);

        /// <summary>
        /// 파일 유효성 확인(원본 파일 존재 여부/ 게임 실행 파일 확인)
        /// </summary>
        /// <param name="gameUser">확인할 게임/사용자</param>
        /// <returns>파일 유효성 확인</returns>
        Task<bool> ValidateFilesAsync(GameUser gameUser);
    }
}
