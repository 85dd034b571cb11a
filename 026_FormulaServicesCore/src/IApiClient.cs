/*
 * Abstracts sending a RestSharp request and receiving its response asynchronously.
 */
using System.Threading.Tasks;
using RestSharp;

namespace Formula.Services.Core
{
    public interface IApiClient
    {
        Task<RestResponse> ExecuteAsync(RestRequest request);
    }
}
