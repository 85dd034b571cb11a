using Formula.Services.Lime.Data;
using RestSharp;
using System;
using System.Threading.Tasks;

namespace Formula.Services.Lime
{
    /// <summary>
    /// 게임 로그인, Lime 로그인 등을 관리하기 위한 Rest 인터페이스 정의
    /// </summary>
    public interface ILimeGate
    {
        /// <summary>
        /// 서버 Uri
        /// </summary>
        Uri Host { get; }

        /// <summary>
        /// 로그인 결과
        /// </summary>
        LimeLoginResult AuthResult { get; }

        /// <summary>
        /// Lime 로그 아웃 처리
        /// </summary>
        Task<RestResponse> LogoutAsync();

        /// <summary>
        /// 만료된 Lime 계정 정보를 갱신한다.
        /// </summary>
        Task RefreshSubscriptionAsync();

        /// <summary>
        /// Lime 에서 지원하는 다국어 메세지 테이블을 조회
        /// </summary>
        /// <param name="langCode">로컬라이징 언어</param>
        Task<LimeLocalizationMessageTable> GetLimeLocalizationMessageTableAsync(string langCode);

        /// <summary>
        /// 대상 게임그룹에 Push 발송 여부 설정
        /// </summary>
        /// <param name="groupUserId">게임그룹계정</param>
        Task<PushStatusResult> SetPushStatusOffAsync(string groupUserId);
    }
}
