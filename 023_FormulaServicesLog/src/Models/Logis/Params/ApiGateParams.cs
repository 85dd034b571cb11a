using Formula.Services.Log.Models.Logis.Payloads;

namespace Formula.Services.Log.Models.Logis.Params
{
    /// <summary>
    /// Input for API gate payloads; each factory copies only the fields its event needs.
    /// </summary>
    public class ApiGateParams
    {
        /// <summary>
        /// 주어진 오류 메시지입니다. 파라미터가 유효하지 않거나 등의 오류로 명시적 오류 반환 시 받은 (string) 메시지를 기록합니다. 그 이외는 null.1
        /// </summary>
        public string ErrorResult { get; set; }

        /// <summary>
        /// 발생한 예외 유형 명입니다. 명시적 오류가 아닌 예외일 경우만 이 필드가 채워집니다.
        /// </summary>
        public string Exception { get; set; }

        /// <summary>
        /// 세션/요청 복구 성공 여부 입니다. True/ false
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 세션/요청 복구를 시도하고 마지막으로 수신한 서버 응답의 원문입니다. 응답이 없었던 경우 null입니다.
        /// </summary>
        public string RecoverSessionResult { get; set; }

        /// <summary>
        /// 재시도 대상 요청 주소입니다.
        /// </summary>
        public string LastApiUri { get; set; }

        /// <summary>
        /// 재시도 대상 요청의 요청 파라미터 문자열 전체 문자입니다. 없는 경우 “null”
        /// </summary>
        public string LastApiParameters { get; set; }

        /// <summary>
        /// 요청 헤더 보안값입니다. 보안 요청이 아니어서 헤더에 붙지 않은 경우 null입니다.
        /// </summary>
        public string RecoverApiSessionSecret { get; set; }

        /// <summary>
        /// 요청 결과로 회수된 세션 아이디 또는 UID입니다.
        /// </summary>
        public string SessionActionUserId { get; set; }

        /// <summary>
        /// Last (n)seconds와 같은 원문이 채워집니다. 
        /// 해당 요청에 쿨다운이 설정된 경우 쿨다운 완료 예정 경과 시간의 원문이 채워지며, 그렇지 않은 경우 null 입니다.
        /// </summary>
        public string LoadFallbackKey { get; set; }

        /// <summary>
        /// 실제 폴백 사용 여부를 판단한 결과입니다.
        /// </summary>
        public bool RetryResult { get; set; }

        /// <summary>
        /// 재시도 가능한 오류가 아님을 확인한 경우 false(미사용 필드)
        /// </summary>
        public string RetryReason { get; set; }

        /// <summary>
        /// 요청 메소드. GET / POST
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// 사용하려는 요청 대상 소유자입니다.
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        /// 요청 대상 리소스의 주소입니다.
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// Write 완료 기준 (timestamp)
        /// </summary>
        public string LastUpdated { get; set; }

        public ApiGateParams()
        {
        }
    }
}
