using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Terms consent requests through the API gate.
    /// </summary>
    public class TermsConsentService : ITermsConsentService
    {
        private readonly ApiGate _apiGate;

        public TermsConsentService(ApiGate apiGate)
        {
            _apiGate = apiGate;
        }

        public Task ShowTermsIfNeedAsync(IPurpleUser user, TermsType termsType, string appGroupCode, Action confirmHandler = null, Action cancelHandler = null, Action passHandler = null) =>
            throw new NotSupportedException();

        public Task<bool> UpdateConsentAsync(string appGroupCode, IEnumerable<string> targetTermsIds) => throw new NotSupportedException();
    }
}
