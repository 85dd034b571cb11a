/*
 * Builds error log payloads from an ErrorParams bag. Each static factory picks its own
 * LogisLogKeys value, passes the params to the base by ref, and copies only the fields that event
 * needs. Any other field set on the params stays null or false on the payload. Because the setters
 * are private, only those factories fill the properties.
 */
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    public class ErrorPayload : PayloadBase<ErrorParams>
    {
        #region Properties

        /// <summary>
        /// FileName and SavedFolderPath are filled by SetBackOff and FileStorageException.
        /// </summary>
        public string FileName { get; private set; }

        public string SavedFolderPath { get; private set; }

        /// <summary>
        /// ObjectURL is filled only by SetBackOff and FileStorageException.
        /// </summary>
        public string ObjectURL { get; private set; }

        /// <summary>
        /// Only SetBackOff fills BackOffResult.
        /// </summary>
        public string BackOffResult { get; private set; }

        /// <summary>
        /// Only FileStorageException fills TrackingId, MethodName, Message and StackTrace.
        /// </summary>
        public string TrackingId { get; private set; }

        public string MethodName { get; private set; }

        public string Message { get; private set; }

        public string StackTrace { get; private set; }
  
        /// <summary>
        /// PhysicalAddress, the two flags and InnerException are filled only by
        /// GetMacAddressFailure.
        /// </summary>
        public string PhysicalAddress { get; private set; }

        public bool IsPhysicalAddress { get; private set; }

        public bool IsNetworkInterface { get; private set; }

        public string InnerException { get; private set; }

        /// <summary>
        /// GameId, UserId and Error come only from GetMaintenanceFailed.
        /// </summary>
        public string GameId { get; private set; }    
        
        public string UserId { get; private set; }
        
        public string Error { get; private set; }
        
        /// <summary>
        /// AppId and AppConfigType are filled by GetMaintenanceFailed and GetPurpleMaintenanceFail.
        /// </summary>
        public string AppId { get; private set; }
        
        public string AppConfigType { get; private set; }

        #endregion

        /// <summary>
        /// Key-only constructor, used by GetPurpleAppConfigFail, which sets no properties, so every
        /// field stays null or false.
        /// </summary>
        public ErrorPayload(LogisLogKeys key) : base(key) { }

        /// <summary>
        /// Used by the factories that copy fields; their object initializers read param only after
        /// this constructor returns.
        /// </summary>
        public ErrorPayload(LogisLogKeys key, ref ErrorParams param) : base(key, ref param) { }

        #region Publics

        /// <summary>
        /// Error : BackOff 리스트에 파일 정보 관리
        /// </summary>
        public static ErrorPayload SetBackOff(ErrorParams param)
        => new ErrorPayload(LogisLogKeys.SetBackOff, ref param) 
        { 
            FileName = param.FileName, 
            SavedFolderPath = param.SavedFolderPath,
            ObjectURL = param.ObjectURL,
            BackOffResult = param.BackOffResult
        };

        /// <summary>
        /// Error : FileStorage에서 다운/업로드에 대한 Exception 발생 시 
        /// </summary>
        public static ErrorPayload FileStorageException(ErrorParams param)
        => new ErrorPayload(LogisLogKeys.FileStorageException, ref param) 
        { 
            FileName = param.FileName, 
            SavedFolderPath = param.SavedFolderPath, 
            ObjectURL = param.ObjectURL, 
            TrackingId = param.TrackingId, 
            MethodName = param.MethodName, 
            Message = param.Message, 
            StackTrace = param.StackTrace 
        };

        /// <summary>
        /// Error : 맥 주소, 네트워크 정보 취득 실패
        /// </summary>
        public static ErrorPayload GetMacAddressFailure(ErrorParams param)
        => new ErrorPayload(LogisLogKeys.GetMacAddressFailure, ref param) 
        { 
            PhysicalAddress = param.PhysicalAddress,
            IsPhysicalAddress = param.IsPhysicalAddress,
            IsNetworkInterface = param.IsNetworkInterface,
            InnerException = param.InnerException
        };

        /// <summary>
        /// Error : 게임 점검 정보 수신에 실패
        /// </summary>
        public static ErrorPayload GetMaintenanceFailed(ErrorParams param)
        => new ErrorPayload(LogisLogKeys.GetMaintenanceFailed, ref param) 
        { 
            Error = param.Error, 
            AppId = param.AppId, 
            AppConfigType = param.AppConfigType, 
            GameId = param.GameId, 
            UserId = param.UserId 
        };

        /// <summary>
        /// Error : GetPurpleMaintenanceTask.cs에서 점검 정보 수신에 실패
        /// PURPLE_DESKTOP으로 앱 아이디 조회에 실패시
        /// </summary>
        public static ErrorPayload GetPurpleMaintenanceFail(ErrorParams param)
        => new ErrorPayload(LogisLogKeys.GetPurpleMaintenanceFail, ref param) 
        { 
            AppId = param.AppId, 
            AppConfigType = param.AppConfigType
        };

        /// <summary>
        /// 100400506350 (기존 Error 1067) - 리디렉션에 필요한 값을 가져오지 못했을 때의 에러코드
        /// 100400506351 (기존 Error 1068) - 리디렉션한 파일을 실행하지 못했을 때의 에러코드 
        /// </summary>
        public static ErrorPayload GetPurpleAppConfigFail()
        => new ErrorPayload(LogisLogKeys.GetPurpleAppConfigFailed);

        #endregion
    }
}
