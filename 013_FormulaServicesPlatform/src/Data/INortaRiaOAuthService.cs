using System.Threading.Tasks;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// OAuth token calls for the store login. First an exchange code is turned into a store token,
    /// then that token can be refreshed or swapped for a token for a single game.
    /// </summary>
    public interface INortaRiaOAuthService
    {
        /// <summary>
        /// 스토어 Access 토큰정보 조회
        /// </summary>
        /// <param name="npExchangeCode">NP Exchange Code</param>
        /// <param name="launcherClientId">OAuth Client ID</param>
        /// <param name="redirectUri">OAuth Redirect URI</param>
        /// <param name="scope">OAuth Scope</param>
        /// <returns>Access 토큰정보</returns>
        Task<NortaRiaOAuthAccessTokenInfo> GetStoreAccessTokenInfoAsync(string npExchangeCode, string launcherClientId, string redirectUri, string scope);

        /// <summary>
        /// 스토어 토큰 갱신
        /// </summary>
        /// <param name="launcherClientId">OAuth Client ID</param>
        /// <param name="redirectUri">OAuth Redirect URI</param>
        /// <param name="refreshToken">갱신 토큰</param>
        /// <returns>Access 토큰정보</returns>
        Task<NortaRiaOAuthAccessTokenInfo> RefreshStoreAccessTokenInfoAsync(
            string launcherClientId
            , string redirectUri
            , string refreshToken
        );

        /// <summary>
        /// 게임 토큰 교환
        /// </summary>
        /// <param name="storeAccessToken">스토어 Access 토큰</param>
        /// <param name="gameClientId">게임 OAuth Client ID</param>
        /// <returns>교환 토큰</returns>
        Task<string> GetStoreExchangeTokenAsync(string storeAccessToken, string gameClientId);
    }
}
