/*
 * The outcome of one API gate connection test: success and time-out flags, plus the error context
 * or exception behind a failure.
 */
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using System;
using System.Net.Http;

namespace ZalvoMex.Services
{
    /// <summary>
    /// ApiGate 연결 테스트 결과입니다.
    /// </summary>
    public class ApiGateConnectionTestResult
    {
        private readonly bool _isSuccessful;
        private readonly bool _isTimedOut;
        private readonly ErrorResultContext _errorResultContext;
        private readonly Exception _exception;
    }
}
