using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using GetAppConsentResponse = Formula.Services.Platform.Data.GetAppConsentResponse;
using UpdateAppConsentResponse = Formula.Services.Platform.Data.UpdateAppConsentResponse;
using AppConsentRequestBody = Formula.Services.Platform.Data.AppConsentRequestBody;
using Formula.Services.Platform.Services;
using Formula.View.Core;
using Splat;
using ZalvoMex.Services.SignIn;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Terms consent requests through the API gate.
    /// </summary>
    public class TermsConsentService : ITermsConsentService
    {
        /// <summary>
        /// The user's consent to an app group's terms: read (whether it is required) and given.
        /// </summary>
        private const string AppConsentUri = "/purple/v1.0/me/app_consents/{0}";

        private readonly ApiGate _apiGate;

        private readonly ILogHandler _logHandler;

        public TermsConsentService(ApiGate apiGate, ILogHandler logHandler)
        {
            _apiGate = apiGate;
            _logHandler = logHandler;
        }

        /// <summary>
        /// When the app group's terms need the user's consent, the EULA opens over the window, in the
        /// consent's country, for the ids of the consent's terms (its accept gives confirmHandler, its
        /// close cancelHandler); else passHandler runs. A consent that cannot be read shows in the EULA
        /// as a refused one, and cancelHandler runs.
        /// </summary>
        public async Task ShowTermsIfNeedAsync(IPurpleUser user, TermsType termsType, string appGroupCode, Action confirmHandler = null, Action cancelHandler = null, Action passHandler = null)
        {
            GetAppConsentResponse consent;
            try
            {
                consent = await _apiGate.GetAsync<GetAppConsentResponse>(string.Format(AppConsentUri, appGroupCode)).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                _logHandler.WriteException(e, $"[{nameof(TermsConsentService)}] {appGroupCode}");
                await AdornerContentHostViewModel.ShowAsync<GameEulaViewModel>(viewModel => viewModel.EulaStatus = Models.EulaStatus.ConsentFailure).ConfigureAwait(false);
                cancelHandler?.Invoke();
                return;
            }
            if (consent?.Required != true)
            {
                passHandler?.Invoke();
                return;
            }
            await AdornerContentHostViewModel.ShowAsync<GameEulaViewModel>(
                viewModel => _ = viewModel.InitializeAsync(user, termsType, appGroupCode, consent.Terms?.SelectMany(t => t.TermsIds ?? new long[0]).Select(id => id.ToString()).ToList(),
                    confirmHandler, cancelHandler, consent.CountryCode)).ConfigureAwait(false);
        }

        /// <summary>
        /// Records the consent to the terms given; true once the gate says when it was given.
        /// </summary>
        public async Task<bool> UpdateConsentAsync(string appGroupCode, IEnumerable<string> targetTermsIds)
        {
            var response = await _apiGate.PutAsync<UpdateAppConsentResponse>(string.Format(AppConsentUri, appGroupCode), new AppConsentRequestBody { TermIds = targetTermsIds })
                                         .ConfigureAwait(false);
            return response != null && response.Consented != DateTime.MinValue;
        }
    }
}
