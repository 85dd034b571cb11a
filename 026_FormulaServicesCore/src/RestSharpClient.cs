/*
 * Wraps a RestClient bound to one base URL, with gzip and deflate decompression, no Expect
 * 100-continue, and a connection cap per server. ExecuteAsync turns any exception into an error
 * response instead of throwing. The user agent is built from the entry assembly's file version and
 * cached in a static field for later instances.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using RestSharp;

namespace Formula.Services.Core
{
    public class RestSharpClient : IApiClient, IDisposable
    {
        private const int DefaultMaxConnectionsPerServer = 20;
        private const string DefaultUserAgent = "ZalvoMex/2.0.0.0";
        private static string _userAgent;
        private readonly RestClient _client;

        private bool _isDisposed;

        public RestSharpClient(string baseUrl)
        {
            var options = new RestClientOptions(baseUrl)
            {
                UserAgent = _userAgent ?? CreateUserAgent(),
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate,
                Expect100Continue = false,
                ConfigureMessageHandler = handler =>
                {
                    // The cap applies only when RestSharp supplies an HttpClientHandler; other
                    // handler types pass through unchanged.
                    if (handler is HttpClientHandler h)
                    {
                        h.MaxConnectionsPerServer = DefaultMaxConnectionsPerServer;
                    }

                    return handler;
                }
            };

            _client = new RestClient(options);
        }

        public async Task<RestResponse> ExecuteAsync(RestRequest request)
        {
            // Created before the try so that, if the call throws, this empty response carries the
            // Error status, message and exception back to the caller.
            var response = new RestResponse();
            try
            {
                response = await _client.ExecuteAsync(request).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ResponseStatus = ResponseStatus.Error;
                response.ErrorMessage = ex.Message;
                response.ErrorException = ex;
            }

            return response;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here without doing anything.
            if (_isDisposed)
            {
                return;
            }

            if (disposing)
            {
                _client?.Dispose();
            }

            _isDisposed = true;
        }

        private string CreateUserAgent()
        {
            // Only a successful build is cached in _userAgent. After a failure, for example when
            // GetEntryAssembly returns null, the default is returned and the next constructor
            // tries again.
            try
            {
                var info = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
                _userAgent = string.Format("ZalvoMex/{0}.{1}.{2}.{3}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
                return _userAgent;
            }
            catch (Exception)
            {
                return DefaultUserAgent;
            }
        }
    }
}
