using System;
using System.Threading.Tasks;
using Formula.Services.Platform.Data;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Base of the services that talk to the API gateway; every call goes through the shared ApiGate.
    /// </summary>
    public abstract class ApiGateServiceBase
    {
        protected ApiGateServiceBase(ApiGate apiGate)
        {
            ApiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
        }

        protected ApiGate ApiGate { get; }

        protected string Appid => ApiGate.AppId;

        protected string UserId => ApiGate.UserId;

        protected IErrorResult LastErrorResult => ApiGate.LastErrorResult;

        protected Task<TResponse> GetAsync<TResponse>(string uri, object body = null, Action<RestRequest> requestAction = null) where TResponse : new()
            => ApiGate.GetAsync<TResponse>(uri, body, requestAction);

        protected Task<TResponse> PostAsync<TResponse>(string uri, object body = null, Action<RestRequest> requestAction = null) where TResponse : new()
            => ApiGate.PostAsync<TResponse>(uri, body, requestAction);

        protected Task<TResponse> ExecuteAsync<TResponse>(RestRequest request, object requestBody) where TResponse : new()
            => ApiGate.ExecuteAsync<TResponse>(request, requestBody);
    }
}
