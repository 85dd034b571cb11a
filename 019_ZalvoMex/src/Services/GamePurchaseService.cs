/*
 * Implements IGamePurchaseService using the ApiGate and log handler passed to its constructor. Its
 * three queries throw NotSupportedException from the call itself, before any task exists. A caller
 * that wraps the call and its await in a try still catches the exception, but the caller never
 * receives a task.
 */
namespace ZalvoMex.Services
{
    using Formula.Data.Game;
    using Formula.Services.Log.Handlers;
    using Formula.Services.Platform.Data;
    using Formula.Services.Platform.Services;

    public class GamePurchaseService : IGamePurchaseService
    {
        private readonly ApiGate _apiGate;
        private readonly ILogHandler _logHandler;

        public GamePurchaseService(ApiGate apiGate, ILogHandler logHandler)
        {
            _apiGate = apiGate;
            _logHandler = logHandler;
        }

        /// <summary>
        /// No purchase query of the platform is known here: these members are unsupported.
        /// </summary>
        public System.Threading.Tasks.Task<bool> GetIsPurchaseAsync(string gameId) => throw new System.NotSupportedException();

        public System.Threading.Tasks.Task<UserGamePackageInfo> GetGamePackageInfoAsync(string gameId) => throw new System.NotSupportedException();

        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<IGameConfig>> GetPurchaseGameConfigsAsync() => throw new System.NotSupportedException();
    }
}
