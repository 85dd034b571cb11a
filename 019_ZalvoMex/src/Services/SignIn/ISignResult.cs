using Formula.Services.Platform.Data;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 계정생성 인터페이스
    /// </summary>
    public interface ISignResult : IResult
    {
        /// <summary>
        /// 로그인 처리 결과
        /// </summary>
        bool IsSuccess { get; }
    }
}
