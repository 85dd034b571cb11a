using ZalvoMex.Exceptions;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 언인스톨 이벤트 인자
    /// </summary>
    public class GameUninstallEventArgs
    {
        /// <summary>
        /// 상태
        /// </summary>
        private GameUninstallStatus _status;

        /// <summary>
        /// 예외
        /// </summary>
        private GameUninstallException _exception;
    }
}
