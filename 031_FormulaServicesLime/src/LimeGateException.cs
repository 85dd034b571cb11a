/*
 * Carries the failed REST response from a Lime API call, with a fixed message and the response's
 * transport error as inner exception.
 */
using RestSharp;
using System;

namespace Formula.Services.Lime
{
    public class LimeGateException : Exception
    {
        public LimeGateException(RestResponse response) : base("LimeGateway 통신 도중 오류가 발생 되었습니다.", response?.ErrorException)
        {
            Response = response ?? throw new ArgumentNullException(nameof(response));
        }

        public RestResponse Response { get; }
    }
}
