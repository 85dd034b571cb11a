using ReactiveUI;

using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Gets user roles through the API gate.
    /// </summary>
    public class RoleService
    {
        /// <summary>
        /// All role requests go through this gate.
        /// </summary>
        private readonly ApiGate _apiGate;
        private readonly ILogHandler _logHandler;
    }
}
