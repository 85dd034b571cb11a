using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 서비스 상태 제공자 기반
    /// </summary>
    public class GameServiceStatusProviderBase
    {
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        protected GameServiceStatusProviderBase(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }
    }
}
