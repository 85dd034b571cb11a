/*
 * Looks up deficient policies for a user and game through the API gate, with logging.
 */
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

namespace ZalvoMex.PolicyValidator
{
    public partial class PolicyValidationService : IPolicyValidationService
    {
        private readonly ApiGate _apiGate;
        private readonly ILogHandler _logHandler;
    }
}
