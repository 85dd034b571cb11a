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
    }
}
