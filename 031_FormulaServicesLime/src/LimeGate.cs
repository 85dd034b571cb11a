/*
 * Calls the Lime HTTP API over REST for login, logout, subscription refresh, turning push off and
 * fetching localized system messages. Instances come only from the static LoginAsync, which builds
 * the gate and stores the login result. Every other call reads the Authorization value from that
 * result, so it depends on login having succeeded. Each request gets common JSON, trace and
 * version headers from GetBuilder. It is then sent through ExecuteAsync with a fresh client, which
 * turns any status other than 200 OK into a LimeGateException.
 */
using Formula.Data.Launcher;
using Formula.Services.Core;
using Formula.Services.Core.Extensions;
using Formula.Services.Lime.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RestSharp;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Formula.Services.Lime
{

    public class LimeGate : ILimeGate
    {
        /// <summary>
        /// Paths are relative to Host, and every call here sends them as POST.
        /// </summary>
        private const string Login = "/chat/login/loginNGP";
        private const string Logout = "/chat/logout/logoutNGP";
        private const string GetSubscriptionInfo = "/chat/user/getSubscriptionInfo";
        private const string UpdateGroupUserPushStatus = "/chat/updateGroupUserPushStatus";
        private const string GetSystemMessagePropertiesList = "/chat/getSystemMessagePropertiesList";

        /// <summary>
        /// Sent in the Lime-API-Version header of every request.
        /// </summary>
        private string Version { get; }
        public Uri Host { get; }
        public LimeLoginResult AuthResult { get; internal set; }

        /// <summary>
        /// Protected, so callers go through the static LoginAsync factory.
        /// </summary>
        protected LimeGate(LimeApiServiceInfo limeApiServiceInfo, bool allowProxy = false)
        {
            if (limeApiServiceInfo == null)
            {
                throw new ArgumentNullException(nameof(limeApiServiceInfo));
            }

            Version = limeApiServiceInfo.Version;
            Host = new Uri(limeApiServiceInfo.HostWithProtocol);

            // This changes WebRequest.DefaultWebProxy for the whole process, not only for this
            // gate.
            if (!allowProxy)
            {
                WebRequest.DefaultWebProxy = new WebProxy();
            }
        }

        internal async Task<LimeLoginResult> LoginAsync(string authnToken)
        {
            if (string.IsNullOrEmpty(authnToken))
            {
                throw new ArgumentNullException(nameof(authnToken));
            }

            // Double quotes are stripped, so a JSON-quoted token such as "abc" is sent as abc.
            authnToken = authnToken.Replace("\"", string.Empty);

            var request = new LimeLoginRequest
            {
                ClientType = "PC",
                GameCode = "ngp",
                DeviceId = "deviceId",
                Language = "ko",
                Location = "KR",
            };

            // Login is the only call that sends the caller's token; later calls send the
            // Authorization value returned here.
            var builder = GetBuilder(Login, Method.Post)
                          .Header("Authorization", authnToken)
                          .Body(request);

            var response = await ExecuteAsync(builder)
                               .ConfigureAwait(false);

            var result = response.Deserialize<LimeLoginResult>();

            // The session token comes from the response header, not the body, and stays null when
            // that header is missing.
            result.Authorization = response.Headers.Where(x => x.Name == "Authorization")
                .Select(x => x.Value.ToString()).FirstOrDefault();

            return result;
        }

        public Task<RestResponse> LogoutAsync()
        {
            return ExecuteAsync(GetBuilderWithAuthorization(Logout, Method.Post));
        }

        /// <summary>
        /// Only SubscriptionInfo is copied over; the stored Authorization and other login fields
        /// are kept.
        /// </summary>
        public async Task RefreshSubscriptionAsync()
        {
            var response = await ExecuteAsync(GetBuilderWithAuthorization(GetSubscriptionInfo, Method.Post)).ConfigureAwait(false);

            var loginResult = response.Deserialize<LimeLoginResult>();

            AuthResult.SubscriptionInfo = loginResult.SubscriptionInfo;
        }

        public async Task<PushStatusResult> SetPushStatusOffAsync(string groupUserId)
        {
            if (string.IsNullOrEmpty(groupUserId))
            {
                throw new ArgumentNullException(nameof(groupUserId));
            }

            var request = new PushStatusRequest { GroupUserId = groupUserId, PushStatus = false };

            var builder = GetBuilderWithAuthorization(UpdateGroupUserPushStatus, Method.Post)
                          .Body(request);

            var response = await ExecuteAsync(builder).ConfigureAwait(false);

            return response.Deserialize<PushStatusResult>();
        }

        public async Task<LimeLocalizationMessageTable> GetLimeLocalizationMessageTableAsync(string langCode)
        {
            var builder = GetBuilderWithAuthorization(GetSystemMessagePropertiesList, Method.Post)
                          .Body(new { langCode });

            var response = await ExecuteAsync(builder).ConfigureAwait(false);

            return response.Deserialize<LimeLocalizationMessageTable>();
        }

        private RestBuilder GetBuilder(string uri, Method method = Method.Get)
        {
            // Lime-Trace-Id is the local time down to hundredths of a second, 16 digits, so two
            // requests in the same hundredth share an id.
            return new RestBuilder(uri, method, "application/json")
                   .Header("Content-Type", "application/json;charset=UTF-8")
                   .Header("Lime-Trace-Id", DateTime.Now.ToString("yyyyMMddHHmmssff"))
                   .Header("Lime-API-Version", Version);
        }

        private RestBuilder GetBuilderWithAuthorization(string uri, Method method = Method.Get)
        {
            // Throws NullReferenceException if AuthResult has not been set by the static
            // LoginAsync.
            return GetBuilder(uri, method).Header("Authorization", AuthResult.Authorization);
        }

        private RestSharpClient CreateClient()
        {
            return new RestSharpClient(Host.AbsoluteUri);
        }

        /// <summary>
        /// Any status other than 200 throws, including other 2xx codes such as 204, so callers only
        /// ever receive 200 responses.
        /// </summary>
        private async Task<RestResponse> ExecuteAsync(RestBuilder builder)
        {
            var response = await CreateClient()
                               .ExecuteAsync(builder.Build())
                               .ConfigureAwait(false);

            if(response.StatusCode != HttpStatusCode.OK)
            {
                throw new LimeGateException(response);
            }

            return response;
        }

        /// <summary>
        /// Creates the gate, logs in and stores the result before handing it out; a failed login
        /// throws and no gate is returned.
        /// </summary>
        public static async Task<ILimeGate> LoginAsync(LimeApiServiceInfo limeApiServiceInfo, string authnToken, bool allowProxy)
        {
            var service = new LimeGate(limeApiServiceInfo, allowProxy);
            service.AuthResult = await service.LoginAsync(authnToken).ConfigureAwait(false);
            return service;
        }
    }
}
