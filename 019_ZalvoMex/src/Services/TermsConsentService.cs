using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Terms consent requests through the API gate.
    /// </summary>
    public class TermsConsentService : ITermsConsentService
    {
        private readonly ApiGate _apiGate;
    }
}
