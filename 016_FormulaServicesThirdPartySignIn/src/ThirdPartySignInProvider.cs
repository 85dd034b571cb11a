/*
 * Runs a third-party sign-in through an external browser and polling. SignInAsync first posts a
 * ticket request carrying an RSA public key and a state value, and checks that the state comes
 * back unchanged. It then opens the browser on a URL containing the ticket, and a timer polls a
 * result endpoint every second. Polling ends when an error code arrives, when the token is
 * cancelled, or when success arrives and its encrypted data is decrypted with the same
 * RsaProvider. The first result to reach SetAuthResult completes the task the caller awaits,
 * tagged with the browser that was opened.
 */
using Formula.Core.Browsers;
using Formula.Core.Extensions;
using Formula.Security;
using Formula.Services.Core;
using Formula.Services.Core.Extensions;
using Formula.Services.ThirdPartySignIn.Data;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Services.ThirdPartySignIn
{
    public class ThirdPartySignInProvider :  IThirdPartySignInProvider, IDisposable
    {
        /// <summary>
        /// Timeout in seconds applied to the result task through WithTimeout; when that task ends
        /// cancelled, the continuation tries to set a "Local Timeout" result.
        /// </summary>
        private const int LocalTimeoutSeconds = 310;

        private readonly string _appId;
        private readonly ExternalBrowserController _browserController;
        private readonly Rectangle _browserPosition;
        private readonly Action<string> _logger;
        private readonly string _providerCode;
        private readonly RsaProvider _rsaProvider;
        private readonly string _state;
        private readonly ThirdPartyKind _thirdPartyKind;
        private readonly string _thirdPartyWebUri;

        /// <summary>
        /// A new source is created on each CheckAuthResultAsync call. It is completed through
        /// SetAuthResult or cancelled in AuthCallback, and Dispose sets it to null so later ticks
        /// stop at the null guard.
        /// </summary>
        private TaskCompletionSource<ThirdPartySignInResult> _authResult;
        private Timer _authResultCheckTimer;

        private bool _disposed = false;
        private ExternalBrowserKind _selectedBrowser;

        public ThirdPartySignInProvider(
            string thirdPartyWebUri,
            string appId,
            ThirdPartyKind thirdPartyKind,
            Rectangle browserPosition,
            Action<string> logger = null,
            Action<IDictionary<string, string>> onBrowserOpen = null,
            IList<ExternalBrowserKind> browserPriority = null)
        {
            // Null or empty values raise NullReferenceException carrying the argument name, not
            // ArgumentNullException.
            if (string.IsNullOrEmpty(thirdPartyWebUri))
            {
                throw new NullReferenceException(nameof(thirdPartyWebUri));
            }

            if (string.IsNullOrEmpty(appId))
            {
                throw new NullReferenceException(nameof(appId));
            }

            // The provider code comes from the enum value's Description attribute and becomes a
            // path segment in the ticket, browser and result URLs, so a value without a
            // description cannot be used.
            _providerCode = thirdPartyKind.GetAttribute<System.ComponentModel.DescriptionAttribute>()?.Description;
            if (string.IsNullOrEmpty(_providerCode))
            {
                throw new NullReferenceException(nameof(_providerCode));
            }

            _thirdPartyWebUri = thirdPartyWebUri;
            _appId = appId;
            _thirdPartyKind = thirdPartyKind;
            _browserPosition = browserPosition;
            _logger = logger;

            // The key pair must stay alive across the whole sign-in: its public key goes out with
            // the ticket request, and the same instance decrypts the final EncryptedData.
            _rsaProvider = new RsaProvider();
            // A timestamp string sent as the state parameter; CreateTicketIdAsync rejects a
            // response that echoes a different value.
            _state = DateTime.Now.ToString("yyyyMMddHHmmssff");
            _browserController = new ExternalBrowserController(onBrowserOpen, browserPriority);
        }

        public string TicketId { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The order is required: the ticket is needed to build the browser URL and the poll
        /// request, and polling starts only after the browser call returns.
        /// </summary>
        public async Task<ThirdPartySignInResult> SignInAsync(CancellationToken cancellationToken)
        {
            // A failed ticket request returns its error code and message without opening any
            // browser.
            var ticketIdResult = await CreateTicketIdAsync().ConfigureAwait(false);
            if (!ticketIdResult.IsSuccess)
            {
                return new ThirdPartySignInResult(ticketIdResult.ErrorCode, ticketIdResult.ErrorMsg);
            }

            TicketId = ticketIdResult.TicketId;

            ShowAuthBrowser();

            return await CheckAuthResultAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// '인증토큰' 생성 요청과 결과 수신
        /// </summary>
        private async Task<ThirdPartyTicketIdResult> CreateTicketIdAsync()
        {
            // The form body carries the app id, the algorithm name, the public key, a fixed return
            // URI and the state value.
            var builder = new RestBuilder(
                $"/{_providerCode}/login/authntoken", Method.Post, "application/x-www-form-urlencoded")
                    .Parameter("app_id", _appId)
                    .Parameter("alg", "RSA256")
                    .Parameter("key", _rsaProvider.PublicKey)
                    .Parameter("return_uri", "jalvotor:%2F%2Fpolling-thirdparty-authntoken")
                    .Parameter("state", _state);

            // Only the Google kind sends the extra custom_params value.
            if (_thirdPartyKind == ThirdPartyKind.Google)
            {
                builder.Parameter("custom_params", "access_type%3Doffline%26prompt%3Dconsent%0D%0A");
            }

            var webClient = new RestSharpClient(_thirdPartyWebUri);
            var response = await webClient.ExecuteAsync(builder.Build()).ConfigureAwait(false);

            // On a non-OK status the body is read as an error response, and its ErrorCode and
            // ErrorMsg become the failed result.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                var errorResponseData = response.Deserialize<ThirdPartyWebErrorResponse>();
                WriteLog($"[{nameof(CreateTicketIdAsync)}] Response StatusCode is not OK. " +
                         $"StatusCode: {response.StatusCode}, Error: {errorResponseData.ErrorCode}, ErrorMsg: {errorResponseData.ErrorMsg}");
                return new ThirdPartyTicketIdResult((int)errorResponseData.ErrorCode, errorResponseData.ErrorMsg);
            }

            var responseData = response.Deserialize<ThirdPartyTicketResponse>();
            // A state that differs from the one sent fails the ticket step with code 0.
            if (responseData.State != _state)
            {
                return new ThirdPartyTicketIdResult(0, "Mismatch the state");
            }

            return new ThirdPartyTicketIdResult(responseData.TicketId);
        }

        private void ShowAuthBrowser()
        {
            var uri = $"{_thirdPartyWebUri}/{_providerCode}/login/authntoken?ticket_id={TicketId}&callback_type=callback_unavailable";
            // The chosen kind, or Error_InternetExplorer after the fallback, is copied into every
            // result by SetAuthResult.
            _selectedBrowser = _browserController.OpenExternalBrowser(uri, _browserPosition);
        }

        private Task<ThirdPartySignInResult> CheckAuthResultAsync(CancellationToken cancellationToken)
        {
            // The first tick is due at once and later ones follow every second, with the token
            // passed as timer state. The timer starts before _authResult is assigned, so an early
            // tick can meet a null source and return at the null guard.
            _authResultCheckTimer = new Timer(AuthCallback, cancellationToken, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(1));

            _authResult = new TaskCompletionSource<ThirdPartySignInResult>();
            // The continuation runs however the task ends and disposes the timer, which stops
            // polling after success, error, cancellation or timeout.
            _authResult.Task.WithTimeout(TimeSpan.FromSeconds(LocalTimeoutSeconds))
               .ContinueWith(
                    (Task<ThirdPartySignInResult> task) =>
                    {
                        _authResultCheckTimer?.Dispose();
                        _authResultCheckTimer = null;

                        if (task.IsCanceled)
                        {
                            SetAuthResult(new ThirdPartySignInResult(0, "Local Timeout"));
                        }
                    });

            return _authResult.Task;
        }

        /// <summary>
        /// Each tick sends one poll request and returns. The guards against a null or finished task
        /// keep ticks from acting after completion, and SetAuthResult's TrySetResult keeps only the
        /// first outcome.
        /// </summary>
        private async void AuthCallback(object obj)
        {
            if (_authResult?.Task == null)
            {
                WriteLog(
                    $"[{nameof(AuthCallback)}] returned. " +
                    $"_authResult.Task is null");
                return;
            }

            if (_authResult.Task.IsCompleted || _authResult.Task.IsCanceled)
            {
                WriteLog(
                    $"[{nameof(AuthCallback)}] returned. " +
                    $"IsCompleted: {_authResult.Task.IsCompleted}, IsCanceled: {_authResult.Task.IsCanceled}");
                return;
            }

            var cancellationToken = (CancellationToken)obj;
            if (cancellationToken.IsCancellationRequested)
            {
                WriteLog($"[{nameof(AuthCallback)}] " +
                         $" CancellationRequested");
                // Cancellation completes the task as cancelled rather than with a result, so
                // awaiting SignInAsync then raises a cancellation exception.
                _authResult.TrySetCanceled();
                return;
            }

            // The ticket id goes in the query string; the request has no form parameters.
            var webClient = new RestSharpClient(_thirdPartyWebUri);
            var builder = new RestBuilder(
                $"/{_providerCode}/login/authntoken/result?ticket_id={TicketId}", Method.Post, "application/x-www-form-urlencoded");

            var response = await webClient.ExecuteAsync(builder.Build()).ConfigureAwait(false);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                var errorResponseData = response.DeserializeOrDefault<ThirdPartyWebErrorResponse>() ?? new ThirdPartyWebErrorResponse();
                // A non-OK response with error code 0, or with a body that is not JSON, means the
                // user has not finished yet, so polling continues. Any other code ends the sign-in
                // with that error.
                if (errorResponseData.ErrorCode == 0)
                {
                    // 아직 완료되지 않은 것임
                    WriteLog($"[{nameof(AuthCallback)}] Response StatusCode is not OK. " +
                             $"StatusCode: {response.StatusCode}");
                    return;
                }

                WriteLog($"[{nameof(AuthCallback)}] Response StatusCode is not OK. " +
                         $"StatusCode: {response.StatusCode}, Error: {errorResponseData.ErrorCode}, ErrorMsg: {errorResponseData.ErrorMsg}");
                SetAuthResult(new ThirdPartySignInResult((int)errorResponseData.ErrorCode, errorResponseData.ErrorMsg));
                return;
            }

            var responseData = response.DeserializeOrDefault<ThirdPartySignInResultResponse>();
            // Success false, or a body that is not JSON, also means the sign-in is still pending,
            // not that it failed.
            if (responseData?.Success != true)
            {
                // 아직 완료되지 않은 것임
                return;
            }

            try
            {
                // Success carries the token encrypted with this provider's public key. A
                // decryption exception is turned into an error result with code 0 instead of
                // leaving the task pending.
                var authToken = _rsaProvider.GetDecryptedToken(responseData.EncryptedData);
                SetAuthResult(new ThirdPartySignInResult(authToken));
            }
            catch (Exception)
            {
                SetAuthResult(new ThirdPartySignInResult(0, "An exception occured in token decryption."));
            }
        }

        /// <summary>
        /// Ignores a call after Dispose or after the task has finished, so a late poll tick or the
        /// timeout continuation cannot overwrite the first outcome.
        /// </summary>
        private void SetAuthResult(ThirdPartySignInResult result)
        {
            if (_authResult?.Task == null)
            {
                WriteLog(
                    $"[{nameof(SetAuthResult)}] returned. " +
                    $"_authResult.Task is null");
                return;
            }

            if (_authResult.Task.IsCompleted || _authResult.Task.IsCanceled)
            {
                WriteLog(
                    $"[{nameof(SetAuthResult)}] returned. " +
                    $"IsCompleted: {_authResult.Task.IsCompleted}, IsCanceled: {_authResult.Task.IsCanceled}");
                return;
            }

            WriteLog($"[{nameof(SetAuthResult)}] IsSuccess: {result.IsSuccess}");

            result.SelectedBrowser = _selectedBrowser;

            _authResult.TrySetResult(result);
        }

        /// <summary>
        /// Runs its body once. With true it releases the RSA keys and the browser controller,
        /// clears _authResult and disposes the polling timer, so ticks that are still running
        /// return at their null guard.
        /// </summary>
        protected virtual void Dispose(bool disposable)
        {
            if (_disposed)
            {
                return;
            }

            if (disposable)
            {
                _rsaProvider.Dispose();
                _browserController.Dispose();

                _authResult = null;
                _authResultCheckTimer?.Dispose();
                _authResultCheckTimer = null;
            }

            _disposed = true;
        }

        private void WriteLog(string log)
        {
            // The prefix is joined to the message with no separator; callers begin messages with a
            // bracketed method name.
            _logger?.Invoke($"[Formula.Services.ThirdPartySignIn]" + log);
        }
    }
}
