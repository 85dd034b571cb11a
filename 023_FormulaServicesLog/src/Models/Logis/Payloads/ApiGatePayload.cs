using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    /// <summary>
    /// Payloads for API gate session and fallback events built from ApiGateParams.
    /// </summary>
    public class ApiGatePayload : PayloadBase<ApiGateParams>
    {
        #region Properties

        /// <summary>
        /// Holds an integer error code, unlike the string ErrorResult.
        /// </summary>
        public int Error { get; private set; }

        public bool IsSuccess { get; private set; }

        public string RecoverSessionResult { get; private set; }

        public string LastApiUri { get; private set; }

        public string LastApiParameters { get; private set; }

        public string RecoverApiSessionSecret { get; private set; }

        public string SessionActionUserId { get; private set; }

        public string ErrorResult { get; private set; }

        public string Exception { get; private set; }

        public string RetryReason { get; private set; }

        public string Method { get; private set; }

        public string Uri { get; private set; }

        public string Owner { get; private set; }

        public bool RetryResult { get; private set; }

        public string LoadFallbackKey { get; private set; }

        public string LastUpdated { get; private set; }

        #endregion

        public ApiGatePayload(LogisLogKeys key) : base(key) { }

        public ApiGatePayload(LogisLogKeys key, ref ApiGateParams param) : base(key, ref param) { }


        #region Publics

        /// <summary>
        /// Logi : API Gate 세션 만료
        /// </summary>
        public static ApiGatePayload ApiGateSessionExpired(int error, string sessionActionUserId = null)
        => new ApiGatePayload(LogisLogKeys.ApiGateSessionExpired) 
        { 
            Error = error, 
            SessionActionUserId = sessionActionUserId 
        };

        /// <summary>	
        /// LogiTask : SatisfySessionExpired.cs 
        /// SatisfySessionExpired.cs 
        /// 세션 재충족 진행 시 Satisfy로직 작동. Recover 성공 or 실패 여부가 담길 것!
        /// </summary>
        public static ApiGatePayload ApiGateSessionRecoverySuccess(ApiGateParams param)
        => CreateSessionRecovery(LogisLogKeys.ApiGateSessionRecoverySuccess, param);

        /// <summary>
        /// LogiTask : SatisfySessionExpired.cs 
        /// SatisfySessionExpired.cs 
        /// 세션 재충족 진행 시 Satisfy로직 작동. Recover 성공 or 실패 여부가 담길 것!
        /// </summary>
        public static ApiGatePayload ApiGateSessionRecoveryFailed(ApiGateParams param)
        => CreateSessionRecovery(LogisLogKeys.ApiGateSessionRecoveryFailed, param);

        /// <summary>
        /// LogiTask : ApiFallback.cs 
        /// ApiFallback.cs, ApiFallbackExtension.cs 
        /// 폴백 동작 결과를 로깅하는 로그. 폴백 시작 시점과 폴백 완료 시점 각각 로그 발생
        /// </summary>
        public static ApiGatePayload FallbackRetryResult(ApiGateParams param)
        => new ApiGatePayload(LogisLogKeys.FallbackRetryResult, ref param) 
        { 
            RetryReason = param.RetryReason,
            Method = param.Method,
            Uri = param.Uri,
            Owner = param.Owner,
            RetryResult = param.RetryResult
        };

        /// <summary>
        /// Logi : ApiFallbackExtension.cs
        /// 폴백을 진행하여 이전 GameApi 요청 캐시를 반환한 후, 마지막으로 게임 서버에 요청한 시간 기록 진행
        /// </summary>
        public static ApiGatePayload LoadFallbackOnGameApi(ApiGateParams param)
        => new ApiGatePayload(LogisLogKeys.LoadFallbackOnGameApi, ref param) 
        { 
            LoadFallbackKey = param.LoadFallbackKey,
            LastUpdated = param.LastUpdated
        };

        /// <summary>
        /// LogIApiGate : 세션 만료 후 세션 재충족 적용에 대한 로그를 남기는 로직
        /// </summary>
        public static ApiGatePayload AllGameRequestFailed(ApiGateParams param)
        => CreateSessionRecovery(LogisLogKeys.AllGameRequestFailed, param);

        /// <summary>
        /// LogIApiGate : 세션 만료 후 세션 재충족 적용에 대한 로그를 남기는 로직
        /// </summary>
        public static ApiGatePayload AllGameRequestRecovery(ApiGateParams param)
        => CreateSessionRecovery(LogisLogKeys.AllGameRequestRecovery, param);

        /// <summary>
        /// One field set shared by the recovery success, recovery failure and all-request events,
        /// so these events log the same fields.
        /// </summary>
        private static ApiGatePayload CreateSessionRecovery(LogisLogKeys key, ApiGateParams param)
        => new ApiGatePayload(key, ref param)
        { 
            IsSuccess = param.IsSuccess,
            RecoverSessionResult = param.RecoverSessionResult,
            LastApiUri = param.LastApiUri,
            LastApiParameters = param.LastApiParameters,
            RecoverApiSessionSecret = param.RecoverApiSessionSecret,
            SessionActionUserId = param.SessionActionUserId,
            ErrorResult = param.ErrorResult,
            Exception = param.Exception
        };

        #endregion
    }
}
