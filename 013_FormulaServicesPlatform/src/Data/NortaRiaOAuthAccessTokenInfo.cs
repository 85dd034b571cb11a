namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Store access token with its lifetime in seconds and the token that renews it.
    /// </summary>
    public class NortaRiaOAuthAccessTokenInfo
    {
        public NortaRiaOAuthAccessTokenInfo(string accessToken, int expiresIn, string refreshToken)
        {
            AccessToken = accessToken;
            ExpiresIn = expiresIn;
            RefreshToken = refreshToken;
        }

        public string AccessToken { get; }

        public int ExpiresIn { get; }

        public string RefreshToken { get; }
    }
}
