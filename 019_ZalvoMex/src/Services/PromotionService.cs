using System;
using System.Threading.Tasks;

using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Services;

using ZalvoMex.Services.Game;

using PromotionInfo = ZalvoMex.Models.App.PromotionInfo;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Builds promotion info from game status.
    /// </summary>
    public sealed class PromotionService : IPromotionService
    {
        /// <summary>
        /// Game status decides which promotions apply.
        /// </summary>
        private readonly ILogHandler _logHandler;
        private readonly IGameStatusManager _gameStatusManager;

        public PromotionService(ILogHandler logHandler, IGameStatusManager gameStatusManager)
        {
            _logHandler = logHandler;
            _gameStatusManager = gameStatusManager;
        }

        // Nothing in the program runs a promotion yet, and which promotions a game status allows
        // is in no code or config.
        public Task ExecuteAsync(string gameId) => throw new NotSupportedException();
    }
}
