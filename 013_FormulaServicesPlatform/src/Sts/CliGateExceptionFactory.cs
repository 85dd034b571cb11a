using System;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;

namespace Formula.Services.Platform.Sts
{
    /// <summary>
    /// CliGate 예외를 생성하고 로그에 기록하는 팩토리입니다.
    /// </summary>
    public class CliGateExceptionFactory
    {
        /// <summary>
        /// Shared by both Create overloads, so every exception this factory returns has already
        /// been written to this handler.
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// CliGateExceptionFactory를 생성합니다.
        /// </summary>
        /// <param name="logHandler">예외를 기록할 로그 핸들러입니다.</param>
        public CliGateExceptionFactory(ILogHandler logHandler)
        {
            // Failing fast here keeps Create from hitting a null handler only after an exception
            // has been built.
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        /// <summary>
        /// CliGate 요청/응답 정보를 담은 예외를 생성하고 로그를 남깁니다.
        /// </summary>
        /// <param name="resolveIp">Resolver가 반환한 CliGate 대상 IP입니다.</param>
        /// <param name="request">요청 메시지입니다.</param>
        /// <param name="reply">응답 메시지입니다.</param>
        /// <param name="errorResult">CliGate 오류 정보입니다.</param>
        /// <param name="stage">예외가 발생한 단계를 나타냅니다.</param>
        /// <param name="tracker">로그 추적 태그(URI)입니다.</param>
        /// <returns>생성된 <see cref="CliGateException"/>입니다.</returns>
        public CliGateException Create(
            string resolveIp,
            StsMessage request,
            StsMessage reply,
            IErrorResult errorResult,
            string stage,
            string tracker = null)
        {
            // Request and reply may each be null; their headers and bodies then pass through as
            // null rather than failing the build.
            var exception = new CliGateException(
                resolveIp,
                request?.Headers,
                request?.Body,
                reply?.Headers,
                reply?.Body,
                errorResult,
                stage);

            // Header and body text go into the log properties whole, while the message line below
            // stays short.
            var stringProps = new StringProps()
                .Add("RequestHeader", exception.RequestHeader)
                .Add("RequestBody", exception.RequestBody)
                .Add("ResponseHeader", exception.ResponseHeader)
                .Add("ResponseBody", exception.ResponseBody)
                .AddWithJsonString("Result", exception.Result);

            // Only the first line of the request headers goes into the message, e.g. "GET /x
            // HTTP/1.1\r\nHost: a" gives "GET /x HTTP/1.1". With no request or no headers it falls
            // back to "-".
            var requestFirstLine = request?.Headers?.Split(new[] { '\r', '\n' })[0] ?? "-";
            // Error and Text print as empty when errorResult is null, because string.Format
            // renders null arguments as empty.
            var message = string.Format(
                "[CliGate][{0}] Error: {1}, Text: {2}, Request: {3}",
                stage,
                errorResult?.Error,
                errorResult?.Text,
                requestFirstLine);

            // Logged as Sdk type, not Error, with the optional tracker tag passed through
            // unchanged.
            _logHandler.WriteException(exception, message, stringProps, LogType.Sdk, tracker);

            // The exception is returned, not thrown, so the caller decides whether to throw it.
            return exception;
        }

        /// <summary>
        /// 단편적인 오류(예: 파싱 실패, 연결 실패) 상황에서 CliGate 예외를 생성합니다.
        /// 오류 코드를 <see cref="CliGateErrorResult"/>로 감싸 이 팩토리의 표준 생성 경로로
        /// 예외를 발생시킵니다.
        /// </summary>
        /// <param name="resolveIp">Resolver가 반환한 CliGate 대상 IP입니다.</param>
        /// <param name="errorCode">SoltaLorErrorCodes 등에서 가져온 오류 코드입니다.</param>
        /// <param name="text">오류 설명 문자열입니다.</param>
        /// <param name="request">요청 메시지입니다.</param>
        /// <param name="stage">예외가 발생한 단계를 나타냅니다.</param>
        /// <param name="tracker">로그 추적 태그(URI)입니다.</param>
        /// <returns>생성된 <see cref="CliGateException"/>입니다.</returns>
        public CliGateException Create(
            string resolveIp,
            Common.SoltaLorErrorCodes errorCode,
            string text,
            StsMessage request,
            string stage,
            string tracker = null)
        {
            // The platform error code is cast to int so it fits the same result shape the other
            // overload logs.
            var errorResult = new CliGateErrorResult
            {
                Error = (int)errorCode,
                Text = text
            };

            // No reply exists on this path, so response header and body stay null.
            return Create(resolveIp, request, null, errorResult, stage, tracker);
        }
    }
}
