/*
 * Reports app launches and in-app events to the AppsFlyer server-to-server endpoints from a
 * Windows desktop app. StartAsync loads a per-app device UUID and launch counter from the
 * registry. It then posts either a first-open or a session request, and on an accepted response it
 * increments the counter, creates a session ID and marks the service started. SendLogEventAsync
 * merges default device and session fields with the caller's parameters into an in-app event
 * request. Both paths go through SendHttpPostAsync, which serializes the request, signs it with an
 * HMAC keyed by the dev key and posts it; Stop clears the keys, so later sends return null.
 */
using Formula.AppsFlyer.Models;
using Formula.AppsFlyer.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Formula.AppsFlyer
{
    public class AppsFlyerService : IAppsFlyerService
    {
        /// <summary>
        /// Built from EventsHost on each access, so a changed EventsHost applies to the next
        /// request; each path ends in a slash because SendHttpPostAsync appends the app ID to it.
        /// </summary>
        private static string SessionRequestUri => EventsHost + "/v1.0/c2s/session/app/nativepc/";
        private static string FirstOpenUri => EventsHost + "/v1.0/c2s/first_open/app/nativepc/";
        private static string InappUri => EventsHost + "/v1.0/c2s/inapp/app/nativepc/";
        private const string DeviceOS = "Windows";

        private readonly string _appVersion;
        private readonly string _model;

        private readonly string _networkType;

        /// <summary>
        /// Drops null properties, so launch requests carry no event fields at all.
        /// </summary>
        private readonly JsonSerializerSettings _serializerSettings;
        private string _appId;
        private string _appsFlyerUuid;
        /// <summary>
        /// Holds -1 until StartAsync reads the stored launch count, which decides between
        /// first-open and session requests.
        /// </summary>
        private int _appsFlyerCounter = -1;

        private string _devKey;

        private string _packageName;
        private string _session;

        public AppsFlyerService(string appVersion, string registryRootPath, string networkType)
        {
            _model = $"Windows_{DeviceInfoHelper.GetWindowsOperatingSystem()}-bit";
            _appVersion = appVersion;
            _networkType = networkType;
            _serializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };
            // The registry root is static, so the last constructed service decides where every
            // instance stores its UUID and counter.
            RegistryHelper.SetRegistryRootPath(registryRootPath);
        }

        /// <summary>
        /// Scheme and host the event endpoints are sent to.
        /// </summary>
        public static string EventsHost { get; set; } = "https://events.appsflyer.com";

        public event EventHandler<string> LogOccurred;
        public event EventHandler<Exception> ExceptionOccurred;

        public void Stop()
        {
            IsStarted = false;
            _devKey = string.Empty;
            _appId = string.Empty;
            _session = string.Empty;
            _packageName = string.Empty;
            _appsFlyerUuid = string.Empty;
            _appsFlyerCounter = 0;
        }

        public bool IsStarted { get; private set; }

        public async Task StartAsync(string devKey, string appId, string packageName)
        {
            if (IsStarted)
            {
                LogOccurred?.Invoke(this, $"The service has already been started. Current App Id: {_appId}");
                return;
            }

            try
            {
                _devKey = devKey;
                _appId = appId;
                _packageName = packageName;

                _appsFlyerUuid = RegistryHelper.GetAppsFlyerUuid(_appId);
                _appsFlyerCounter = RegistryHelper.GetAppsFlyerCounter(_appId);
                // The session stays empty until the launch request is accepted, so any event sent
                // before then carries an empty session_id.
                _session = string.Empty;

                var requestData = new RequestData(_appsFlyerUuid,
                    DeviceInfoHelper.GetOSVersion(), _model, _appVersion);

                AppsFlyerResult appsFlyerResult = null;
                // On a fresh install the counter is 0, so first_open is sent and the counter
                // becomes 1; the next start still sees 1 < 2 and sends first_open again; from 2
                // on, session requests are sent.
                if (_appsFlyerCounter < 2)
                {
                    appsFlyerResult = await SendHttpPostAsync(FirstOpenUri, requestData);
                }
                else
                {
                    appsFlyerResult = await SendHttpPostAsync(SessionRequestUri, requestData);
                }

                // Only an exact 202 counts: any other code leaves the service unstarted and the
                // counter unchanged, so the next StartAsync tries again.
                if (appsFlyerResult.IsSuccess && appsFlyerResult.ResponseCode == 202)
                {
                    _appsFlyerCounter = RegistryHelper.SetIncreaseCounter(_appId);
                    IsStarted = true;
                    _session = Guid.NewGuid().ToString("D");
                }
            }
            catch (Exception e)
            {
                ExceptionOccurred?.Invoke(this, e);
            }
        }

        public Task<AppsFlyerResult> SendLogEventAsync(string eventName, string countryCode, JObject parameters, Action<SendData> beforeSendAction = null)
        {
            // Defaults are built first, so that same-named properties in the caller's parameters
            // replace them during the merge.
            var defaultParameters = JObject.FromObject(GetEventParametersDefault(_session, countryCode));
            defaultParameters.Merge(parameters);

            var requestData = new RequestData(_appsFlyerUuid, DeviceInfoHelper.GetOSVersion(),
                _model, _appVersion, eventName, null, defaultParameters);

            return SendHttpPostAsync(InappUri, requestData, beforeSendAction);
        }

        private bool HasKeys()
        {
            return !string.IsNullOrEmpty(_devKey) && !string.IsNullOrEmpty(_appId);
        }

        private async Task<AppsFlyerResult> SendHttpPostAsync(string url, RequestData requestData, Action<SendData> beforeSendAction = null)
        {
            // Without both keys nothing is sent, and the caller receives null rather than a
            // result.
            if (!HasKeys()) return null;

            try
            {
                var content = JsonConvert.SerializeObject(requestData, _serializerSettings);

                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.UserAgent.ParseAdd($"Native PC/HTTP Client 1.0 ({_appId})");

                    var keyBytes = Encoding.UTF8.GetBytes(_devKey);
                    var messageBytes = Encoding.UTF8.GetBytes(content);

                    using (var hmac = new HMACSHA256(keyBytes))
                    {
                        // The signature is the lowercase hex HMAC-SHA256 of the JSON body, keyed
                        // by the dev key; the same content string is both signed and sent, so the
                        // body's bytes match the signature.
                        var token = BitConverter.ToString(hmac.ComputeHash(messageBytes)).Replace("-", "").ToLower();

                        // The token is passed as the header's scheme, so the Authorization header
                        // holds only the hex string.
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token);
                        var stringContent = new StringContent(content, Encoding.UTF8, "application/json");
                        var uri = url + _appId;

                        // Lets the caller inspect the final URI and body just before the post.
                        beforeSendAction?.Invoke(new SendData(uri, content));
                        var result = await client.PostAsync(uri, stringContent);
                        // Non-2xx responses return IsSuccess false with their status code; only
                        // thrown exceptions take the catch path.
                        return new AppsFlyerResult(result.IsSuccessStatusCode, (int) result.StatusCode, requestData.RequestId, uri);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionOccurred?.Invoke(this, ex);
                // A failure is both raised as an event and returned to the caller, with no
                // response code.
                return new AppsFlyerResult(ex);
            }
        }

        private EventParametersDefault GetEventParametersDefault(string session, string countryCode)
        {
            // The timestamp uses the round-trip ISO 8601 format in UTC, unlike the Unix seconds
            // stored in RequestData.
            return new EventParametersDefault(session, DateTime.UtcNow.ToString("O"), _packageName,
                DeviceOS, DeviceInfoHelper.GetOSVersion(), _networkType, DeviceInfoHelper.GetAudioDeviceId(),
                countryCode, _appVersion);
        }
    }
}
