using Formula.Services.Log.Models.Logis.Payloads;

namespace Formula.Services.Log.Models.Logis.Params
{
    /// <summary>
    /// One shared input for every error payload kind; each factory reads only its own subset of
    /// fields.
    /// </summary>
    public class ErrorParams
    {
        /// <summary>
        /// Error.cs와 동일
        /// FileStorage에서 쓰는 정보
        /// </summary>
        public string MethodName { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }

        /// <summary>
        /// Exception.cs와 동일
        /// Error.cs와 Exception.cs를 구분하기 위해 ErrorParams라는 변수명을 사용
        /// </summary>
        public string GameId { get; set; }
        public string UserId { get; set; }
        public string Error { get; set; }
        public string AppId { get; set; }
        public string AppConfigType { get; set; }

        /// <summary>
        /// SetBackOff
        /// FileStorageException
        /// 같은 필드 사용 
        /// </summary>
        public string FileName { get; set; }
        public string SavedFolderPath { get; set; }
        public string BackOffResult { get; set; }

        /// <summary>
        /// SetBackOff, FileStorageException, GetMaintenanceFailed 공용
        /// </summary>
        public string ObjectURL { get; set; }

        /// <summary>
        /// FileStorageException, ErrorReport 공용
        /// </summary>
        public string TrackingId { get; set; }

        /// <summary>
        /// GetMacAddressFailure
        /// </summary>
        public string PhysicalAddress { get; set; }
        /// <summary>
        /// These flags record which step of reading the address failed.
        /// </summary>
        public bool IsPhysicalAddress { get; set; }
        public bool IsNetworkInterface { get; set; }
        public string InnerException { get; set; }

        public ErrorParams()
        {
        }
    }
}
