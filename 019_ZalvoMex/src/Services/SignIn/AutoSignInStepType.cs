namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 자동 로그인 단계 타입
    /// </summary>
    public enum AutoSignInStepType
    {
        /// <summary>
        /// Use the saved session of the most recently signed-in account.
        /// </summary>
        Session,

        /// <summary>
        /// Use restart data that was kept when the app restarted itself.
        /// </summary>
        Restart,

        /// <summary>
        /// Use a token that was given to the app.
        /// </summary>
        Token
    }
}
