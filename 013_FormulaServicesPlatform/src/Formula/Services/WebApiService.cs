/*
 * Sends REST requests through an IApiClient and turns the responses into typed results. The verb
 * helpers build a request with CreateRestRequest, serialize a JSON body for POST and PUT, and pass
 * it to the generic ExecuteAsync. ExecuteAsync treats only HTTP 200 as success and deserializes it
 * into TResponse. Any other outcome produces an ErrorResult, calls the optional error callback and
 * returns default. The error is stored in a field that GetErrorResult returns, and success does
 * not clear it.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Formula.Services.Core;
using Formula.Services.Core.Extensions;
using Formula.Services.Platform;
using Formula.Services.Platform.Data;
using Formula.Services.Services;
using RestResponseExtensions = Formula.Services.Core.Extensions.RestResponseExtensions;
using RestSharp;
using RestSharp.Serializers;

namespace Formula.Services
{
    public sealed class WebApiService : IWebApiService
    {
        private readonly IApiClient _client;
        private readonly RestSharpJsonSerializer _jsonSerializer = new RestSharpJsonSerializer();
        /// <summary>
        /// Replaced only in the non-OK branch of ExecuteAsync; the catch block hands over whatever
        /// value it already holds.
        /// </summary>
        private ErrorResult _errorResult = new ErrorResult();

        public WebApiService(IApiClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Success means status 200: the response is deserialized and passed to successFunc. Every
        /// other outcome invokes errorFunc and returns default, which is null for reference types.
        /// </summary>
        public async Task<TResponse> ExecuteAsync<TResponse>(RestRequest request, Action<ErrorResult> errorFunc = null, Action<TResponse> successFunc = null)
           where TResponse : new()
        {
            TResponse result;
            try
            {
                var response = await _client.ExecuteAsync(request).ConfigureAwait(false);
                // A null response is treated as empty content, so the branches below can test the
                // content without dereferencing the response.
                var responseContent = response == null ? string.Empty : response.Content;

                if (response == null || response.StatusCode != HttpStatusCode.OK)
                {
                    // A 404 gets Error -1 and the client's error message, and its body is never
                    // parsed, even when it has content.
                    if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                        _errorResult = new ErrorResult
                                       {
                                           Error = -1,
                                           Text = response?.ErrorMessage
                                       };
                    else if (!string.IsNullOrEmpty(responseContent))
                    {
                        // A failed response with a body is read twice from the same content, first
                        // as ErrorResult and then as ErrorResultDetail, and the detail is attached
                        // to the first.
                        _errorResult = RestResponseExtensions.Deserialize<ErrorResult>(response);
                        _errorResult.ErrorDetail = RestResponseExtensions.Deserialize<ErrorResultDetail>(response);
                    }
                    else
                    {
                        // With no response or an empty body, ErrorDetail is set to an empty
                        // instance, unlike the 404 branch, which leaves it unset.
                        _errorResult = new ErrorResult
                                       {
                                           Error = -1,
                                           Text = response?.ErrorMessage,
                                           ErrorDetail = new ErrorResultDetail()
                                       };
                    }

                    errorFunc?.Invoke(_errorResult);
                    return default;
                }

                // Reached only for status 200, so a 201 or 204 takes the error branch above
                // instead.
                result = RestResponseExtensions.Deserialize<TResponse>(response);
            }
            catch (Exception)
            {
                // This covers failures from the client call and from deserialization, and
                // _errorResult is not rebuilt here.
                errorFunc?.Invoke(_errorResult);
                return default;
            }

            // This sits outside the try, so an exception thrown by successFunc reaches the caller.
            successFunc?.Invoke(result);

            return result;
        }

        public ErrorResult GetErrorResult()
        {
            return _errorResult;
        }

        /// <summary>
        /// Returns the raw response with no status check, no deserialization and no change to
        /// _errorResult.
        /// </summary>
        public Task<RestResponse> ExecuteAsync(RestRequest request)
        {
            return _client.ExecuteAsync(request);
        }

        public async Task<TResponse> DeleteAsync<TResponse>(string resource, Action<RestRequest> requestConfig = null)
            where TResponse : new()
        {
            // The verb helpers pass no callbacks, so callers see a failure only as a default
            // result and through GetErrorResult.
            var restRequest = CreateRestRequest(Method.Delete, resource, requestConfig);
            return await ExecuteAsync<TResponse>(restRequest).ConfigureAwait(false);
        }

        public async Task<TResponse> PostAsync<TResponse>(string resource, object body, Action<RestRequest> requestConfig = null)
            where TResponse : new()
        {
            var restRequest = CreateRestRequest(Method.Post, resource, requestConfig);
            restRequest.AddStringBody(_jsonSerializer.Serialize(body), _jsonSerializer.ContentType);
            return await ExecuteAsync<TResponse>(restRequest).ConfigureAwait(false);
        }

        public async Task<TResponse> PutAsync<TResponse>(string resource, object body, Action<RestRequest> requestConfig = null)
            where TResponse : new()
        {
            var restRequest = CreateRestRequest(Method.Put, resource, requestConfig);
            restRequest.AddStringBody(_jsonSerializer.Serialize(body), _jsonSerializer.ContentType);
            return await ExecuteAsync<TResponse>(restRequest).ConfigureAwait(false);
        }

        public async Task<TResponse> GetAsync<TResponse>(string resource, Action<RestRequest> requestConfig = null)
            where TResponse : new()
        {
            var restRequest = CreateRestRequest(Method.Get, resource, requestConfig);
            return await ExecuteAsync<TResponse>(restRequest).ConfigureAwait(false);
        }

        private RestRequest CreateRestRequest(Method method, string resource, Action<RestRequest> requestConfig = null)
        {
            var restRequest = new RestRequest("/")
                              {
                                  Method = method
                              };
            restRequest.AddHeader("Accept-Encoding", "identify");
            restRequest.AddHeader("Content-Type", "application/json");
           
            // The "/" given to the constructor is overwritten here by the caller's resource.
            restRequest.Resource = resource;
            // This runs last, so the caller's configuration can override the method, headers or
            // resource set above.
            requestConfig?.Invoke(restRequest);
            return restRequest;
        }
    }
}
