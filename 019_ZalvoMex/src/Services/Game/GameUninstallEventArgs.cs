/*
 * Carries one status change of GameUninstallService.Uninstall: the status, and for Error the
 * uninstall exception, which stays null for Uninstalling and Success.
 */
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

        /// <summary>
        /// Both values are set once here and only read afterwards.
        /// </summary>
        public GameUninstallEventArgs(GameUninstallStatus status, GameUninstallException exception = null)
        {
            _status = status;
            _exception = exception;
        }

        public GameUninstallStatus Status => _status;

        public GameUninstallException Exception => _exception;
    }
}
