/*
 * Contract for running RestSharp requests. It offers a raw ExecuteAsync, a typed ExecuteAsync with
 * optional error and success callbacks, and verb helpers that take a resource path and an optional
 * hook receiving the RestRequest. Every typed method requires TResponse to have a parameterless
 * constructor.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Formula.Services.Platform.Data;
using RestSharp;

namespace Formula.Services.Services
{
    public interface IWebApiService
    {
        Task<RestResponse> ExecuteAsync(RestRequest request);
        Task<TResponse> ExecuteAsync<TResponse>(RestRequest request, Action<ErrorResult> errorFunc = null, Action<TResponse> successFunc = null) where TResponse : new();
        Task<TResponse> PostAsync<TResponse>(string resource, object body, Action<RestRequest> requestConfig = null) where TResponse : new();
        Task<TResponse> DeleteAsync<TResponse>(string resource, Action<RestRequest> requestConfig = null) where TResponse : new();
        Task<TResponse> PutAsync<TResponse>(string resource, object body, Action<RestRequest> requestConfig = null) where TResponse : new();
        Task<TResponse> GetAsync<TResponse>(string resource, Action<RestRequest> requestConfig = null) where TResponse : new();
        /// <summary>
        /// It takes no arguments, so it can only report error state held by the implementation.
        /// </summary>
        ErrorResult GetErrorResult();
    }
}
