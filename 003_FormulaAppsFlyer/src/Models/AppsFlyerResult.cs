/*
 * Outcome of one posted request: either the HTTP success flag, status code, request ID and URI, or
 * the exception that stopped the send.
 */
using System;

namespace Formula.AppsFlyer.Models
{
    public class AppsFlyerResult
    {
        public AppsFlyerResult(bool isSuccess, int responseCode, string requestId, string uri)
        {
            IsSuccess = isSuccess;
            ResponseCode = responseCode;
            RequestId = requestId;
            Uri = uri;
        }

        /// <summary>
        /// Leaves IsSuccess false, ResponseCode 0, and RequestId and Uri null.
        /// </summary>
        public AppsFlyerResult(Exception exception)
        {
            Exception = exception;
        }

        public string RequestId { get; }
        public string Uri { get; }
        public bool IsSuccess { get; }
        public int ResponseCode { get; }
        public Exception Exception { get; }

        public override string ToString()
        {
            return $"IsSuccess: {IsSuccess}, ResponseCode: {ResponseCode}, RequestId: {RequestId}, Uri: {Uri}, Exception: {Exception}";
        }
    }
}
