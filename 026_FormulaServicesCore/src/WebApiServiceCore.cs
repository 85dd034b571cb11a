/*
 * Base for web API services that send JSON requests through a RestSharpClient against one base
 * URI. The Get, Post, Put and Delete helpers build a request with CreateRestRequest, serialize any
 * body with camel-case names and omitted nulls, and send it under a per-instance timeout. Their
 * typed variants then deserialize the content into TResponse. When the send fails with a socket
 * error, the process's netstat lines are captured and passed to the WriteSocketLogAsync hook,
 * which derived classes can override. The constructor is protected, so only subclasses create
 * instances.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Services.Core.Extensions;
using RestSharp;

namespace Formula.Services.Core
{
    public class WebApiServiceCore : IDisposable
    {
        private readonly IApiClient _client;
        private readonly JsonSerializerSettings _jsonSerializerSettings;
        private readonly int _timeoutSeconds;
        private bool _isDisposed;

        protected WebApiServiceCore(string baseUri, int timeoutSeconds = -1)
        {
            BaseUri = !string.IsNullOrEmpty(baseUri) ? baseUri : throw new ArgumentNullException(nameof(baseUri));
            // A timeout of zero or below, including the default -1, falls back to the value from
            // TimeoutProvider.Current.
            _timeoutSeconds = timeoutSeconds > 0 ? timeoutSeconds : TimeoutProvider.Current.GetTimeoutSeconds();
            _client = new RestSharpClient(BaseUri);

            // These settings apply only to request bodies; responses are read through Deserialize
            // with Json.NET's default settings.
            _jsonSerializerSettings = new JsonSerializerSettings()
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        public string BaseUri { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual async Task<TResponse> ExecuteAsync<TResponse>(RestRequest request, object requestBody)
        where TResponse : new()
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            var response = await ExecuteAsync(request, requestBody).ConfigureAwait(false);
            // Deserialize returns a new TResponse for empty content and throws if the content is
            // not valid JSON for TResponse.
            return response.Deserialize<TResponse>();
        }

        protected async Task<RestResponse> ExecuteAsync(RestRequest request, object requestBody)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // An empty string is sent as an empty body. Any other object, including a non-empty
            // string, is serialized, so abc goes out as the quoted JSON string "abc". GET requests
            // also carry a body when one is passed.
            if (requestBody != null)
            {
                var jsonBody = requestBody is string stringBody && string.IsNullOrEmpty(stringBody)
                    ? string.Empty
                    : JsonConvert.SerializeObject(requestBody, _jsonSerializerSettings);

                request.AddParameter(string.Empty, jsonBody, ParameterType.RequestBody);
            }

            // RestSharpClient reports failures as an error response rather than throwing, so the
            // socket check below looks at ErrorException and at its inner exception.
            var response = await _client.ExecuteAsync(request).WithTimeout(TimeSpan.FromSeconds(_timeoutSeconds)).ConfigureAwait(false);

            if (response?.ErrorException is SocketException || response?.ErrorException?.InnerException is SocketException)
            {
                // The response is returned without waiting for this task, so the log may still be
                // written after the caller has its result.
                WriteSocketStatusAsync();
            }

            return response;
        }

        /// <summary>
        /// Does nothing by default; override it to record the netstat output gathered after socket
        /// errors.
        /// </summary>
        protected virtual Task WriteSocketLogAsync(string output)
        {
            return Task.CompletedTask;
        }

        private Task WriteSocketStatusAsync()
        {
            // Stays empty if starting or reading netstat fails, because every exception is
            // swallowed and the hook is still called.
            var output = string.Empty;
            try
            {
                var pid = Process.GetCurrentProcess().Id;
                // Runs netstat through cmd.exe and keeps only the lines that contain the current
                // process id as text.
                var cmd = string.Format("netstat -ano | findstr {0}", pid);
                var info = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/c " + cmd,
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                };

                using (Process proc = new Process())
                {
                    proc.StartInfo = info;
                    proc.Start();
                    // Output is read to the end before WaitForExit, which avoids blocking on a
                    // full stdout pipe.
                    output = proc.StandardOutput.ReadToEnd();
                    proc.WaitForExit();
                }
            }
            catch
            {
            }

            return WriteSocketLogAsync(output);
        }

        public Task<TResponse> PostAsync<TResponse>(string uri, object requestBody = null, Action<RestRequest> requestConfig = null)
        where TResponse : new()
        {
            var request = CreateRestRequest(Method.Post, uri, requestConfig);
            return ExecuteAsync<TResponse>(request, requestBody);
        }

        public Task<RestResponse> PostAsync(string uri, object requestBody = null, Action<RestRequest> requestConfig = null)
        {
            var request = CreateRestRequest(Method.Post, uri, requestConfig);
            return ExecuteAsync(request, requestBody);
        }

        public Task<TResponse> GetAsync<TResponse>(string uri, object requestBody = null, Action<RestRequest> requestConfig = null)
        where TResponse : new()
        {
            var request = CreateRestRequest(Method.Get, uri, requestConfig);
            return ExecuteAsync<TResponse>(request, requestBody);
        }

        public Task<RestResponse> GetAsync(string uri, object requestBody = null, Action<RestRequest> requestConfig = null)
        {
            var request = CreateRestRequest(Method.Get, uri, requestConfig);
            return ExecuteAsync(request, requestBody);
        }

        public Task<TResponse> DeleteAsync<TResponse>(string uri, object requestBody = null, Action<RestRequest> requestConfig = null)
        where TResponse : new()
        {
            var request = CreateRestRequest(Method.Delete, uri, requestConfig);
            return ExecuteAsync<TResponse>(request, requestBody);
        }

        public Task<TResponse> PutAsync<TResponse>(string uri, object requestBody = null, Action<RestRequest> requestConfig = null)
        where TResponse : new()
        {
            var request = CreateRestRequest(Method.Put, uri, requestConfig);
            return ExecuteAsync<TResponse>(request, requestBody);
        }

        protected virtual RestRequest CreateRequestInstance(Method method)
        {
            // CreateRestRequest overwrites the "/" resource, so a resource set by an override does
            // not survive.
            return new RestRequest("/", method);
        }

        protected virtual RestRequest CreateRestRequest(Method method, string resource, Action<RestRequest> requestConfig = null)
        {
            RestRequest req = CreateRequestInstance(method);
            req.RequestFormat = DataFormat.Json;
            if (method != Method.Get)
            {
                req.AddHeader("Content-Type", "application/json");
            }

            req.AddHeader("Accept-Encoding", "identify");
            req.Resource = resource;
            // requestConfig runs last, so it sees and can change everything set above.
            if (requestConfig != null)
            {
                requestConfig(req);
            }

            return req;
        }

        protected virtual void Dispose(bool disposable)
        {
            if (_isDisposed)
            {
                return;
            }

            // _client is declared as IApiClient, so it is disposed only through the IDisposable
            // cast.
            if (disposable)
            {
                (_client as IDisposable)?.Dispose();
            }

            _isDisposed = true;
        }
    }
}
