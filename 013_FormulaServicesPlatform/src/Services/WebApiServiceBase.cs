using System;
using System.Linq;
using System.Net;
using Formula.Services.Core;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// WebApiServiceBase's Class
    /// </summary>
    public abstract class WebApiServiceBase : WebApiServiceCore
    {
        /// <summary>
        /// WebApiServiceBase's Constructor.
        /// </summary>
        /// <param name="baseUri">API 요청 Base Uri</param>
        /// <param name="logHandler">로그핸들러</param>
        /// <param name="timeoutSeconds">타임아웃 제한 시간</param>
        protected WebApiServiceBase(string baseUri, ILogHandler logHandler, int timeoutSeconds = -1)
            : base(baseUri, timeoutSeconds)
        {
            // Every derived service relies on LogHandler being non-null, so it is checked here
            // once.
            LogHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        /// <summary>
        /// 로그 핸들러
        /// </summary>
        protected ILogHandler LogHandler { get; }

        /// <summary>
        /// 오류 처리기
        /// </summary>
        public IApiErrorHandler ErrorHandler { get; set; }

        /// <summary>
        /// 서버에 응답한 내용을 로그로 작성
        /// </summary>
        /// <param name="errorContext"></param>
        protected void WriteResponseLog<T>(ErrorResultContext errorContext) where T : ApiExceptionBase, new()
        {
            if (errorContext == null) throw new ArgumentNullException(nameof(errorContext));
            // Without a handler the failure is only logged locally, not reported.
            if (ErrorHandler == null)
            {
                LogHandler.WriteLog($"{GetType()}'s {nameof(ErrorHandler)} is null.");
                return;
            }

            // The task is not awaited, so handler failures and completion are not seen by the
            // caller.
            ErrorHandler.HandleAsync<T>(errorContext);
        }

        /// <summary>
        /// 오류 전송 내역을 생성합니다.
        /// </summary>
        /// <param name="request">원본 API 요청</param>
        /// <param name="response">서버 응답</param>
        /// <param name="errorResult">오류 응답</param>
        /// <returns><see cref="ErrorResultContext"/></returns>
        protected ErrorResultContext CreateErrorResultContext(RestRequest request, RestResponse response, IErrorResult errorResult)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            if (errorResult == null) throw new ArgumentNullException(nameof(errorResult));

            var method = request.Method;
            // A DNS lookup runs on every error context. Failures give an empty string (see
            // GetHostAddresses).
            var hostAddresses = GetHostAddresses(BaseUri);
            var uri = request.Resource;
            // A missing response is recorded as status -1, which cannot be confused with a real
            // HTTP code or with 0.
            var responseStatusCode = response == null ? (HttpStatusCode)(-1) : response.StatusCode;
            var headerParameters = response?.Headers?.OfType<Parameter>().ToList();
            var parameters = request.Parameters.GetParameters<Parameter>().ToList();

            return new ErrorResultContext(
                method,
                hostAddresses,
                uri,
                (int)responseStatusCode,
                parameters,
                headerParameters,
                errorResult);
        }

        /// <summary>
        /// 현재 서버에 사용하는 호스트 정보를 파악
        /// </summary>
        /// <param name="baseUri">호스트 정보를 파악할 Base Uri</param>
        /// <returns>현재 서버에 사용하는 호스트 정보</returns>
        private string GetHostAddresses(string baseUri)
        {
            // Errors such as a bad URI or a failed lookup are ignored, so building an error
            // context never throws from here.
            try
            {
                if (!string.IsNullOrEmpty(baseUri))
                {
                    var uri = new Uri(baseUri);
                    var hostAddressCollection = Dns.GetHostAddresses(uri.Host);

                    return string.Join(", ", hostAddressCollection.Select(x => x.ToString()));
                }
            }
            catch (Exception)
            {
                // ignoring
            }

            return string.Empty;
        }
    }
}
