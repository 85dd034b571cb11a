using System;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Keeps one update status context per game and applies service status changes to it.
    /// </summary>
    public class ProgressContextManager : Manager<IUpdateStatusContext>, IProgressContextManager
    {
        public ProgressContextManager(Func<string, IUpdateStatusContext> valueFactory = null) : base(valueFactory)
        {
        }

        /// <summary>
        /// A game without a context is left alone.
        /// </summary>
        public void SetGameServiceStatusInfo(string gameId, GameServiceStatusInfo statusInfo)
        {
            var context = Get(gameId);
            if (context == null)
                return;

            context.GameServiceStatus = statusInfo.GameStatus;
            context.PlayStatus = statusInfo.PlayStatus;
        }
    }
}
