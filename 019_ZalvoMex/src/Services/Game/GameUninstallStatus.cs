namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 언인스톨 상태
    /// </summary>
    public enum GameUninstallStatus
    {
        /// <summary>
        /// 언인스톨 중
        /// </summary>
        Uninstalling = 0,

        /// <summary>
        /// 오류
        /// </summary>
        Error = 1,

        /// <summary>
        /// 성공
        /// </summary>
        Success = 2,

        /// <summary>
        /// 언인스톨 스크립트 실행 중
        /// </summary>
        UninstallScriptExecuting = 3,
    }
}
