using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    /// <summary>
    /// Holds the token returned after device authentication finishes.
    /// </summary>
    public class AuthenticateDeviceFinishResult
    {
        /// <summary>
        /// NPServer에서 반환한 인증 토큰
        /// </summary>
        public string Token { get; set; }
    }
}
