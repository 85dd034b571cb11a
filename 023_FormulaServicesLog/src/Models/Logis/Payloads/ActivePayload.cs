using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    /// <summary>
    /// Payloads for launcher startup and run-time events; each factory sets only the fields its key
    /// uses, and the rest keep their defaults.
    /// </summary>
    public class ActivePayload : PayloadBase<ActiveParams>
    {
        #region Properties

        public string CommandLineArgs { get; private set; }

        public bool NeedProxyReset { get; private set; }

        public string AccessType { get; private set; }

        public string ProxyAddress { get; private set; }

        public string ProxyByPass { get; private set; }

        public string TrackingId { get; private set; }

        public string ObjectURL { get; private set; }

        public string InstallerType { get; private set; }

        /// <summary>
        /// Queue position values are nullable, so a missing server value is not logged as zero.
        /// </summary>
        public long? Order { get; private set; }

        public long? TotalNum { get; private set; }

        public long? EstimatedTimeSeconds { get; private set; }

        /// <summary>
        /// Not nullable; it is 0 unless the terminated event sets it.
        /// </summary>
        public long WaitingDurationSeconds { get; private set; }

        #endregion

        public ActivePayload(LogisLogKeys key) : base(key) { }

        /// <summary>
        /// Passes the params on to the base type by reference.
        /// </summary>
        public ActivePayload(LogisLogKeys key, ref ActiveParams param) : base(key, ref param) { }

        #region Publics

        /// <summary>
        /// Active : 초기 실행옵션
        /// </summary>
        /// <param name="commandLineArgs">Command line arguments</param>
        public static ActivePayload ExecutingOptions(string commandLineArgs)
        => new ActivePayload(LogisLogKeys.ExecutingOptions) { CommandLineArgs = commandLineArgs };

        /// <summary>
        /// Active : 프록시사용에 대한 변경
        /// </summary>
        /// <param name="needProxyReset">프록시 사용 여부</param>
        /// <param name="accessType">접근하는 프록시 타입</param>
        /// <param name="proxyAddress">프록시 주소</param>
        /// <param name="proxyByPass">프록시 바이패스</param>
        public static ActivePayload ProxyConfigChanged(bool needProxyReset, string accessType, string proxyAddress, string proxyByPass)
        => new ActivePayload(LogisLogKeys.ProxyConfigChanged) { NeedProxyReset = needProxyReset, AccessType = accessType, ProxyAddress = proxyAddress, ProxyByPass = proxyByPass };

        /// <summary>
        /// Active : 웰컴 스플래쉬 타임아웃 등에 대한 에러
        /// </summary>
        /// <param name="trackingId">TrackingId</param>
        /// <param name="objectUrl">ObjectURL</param>
        public static ActivePayload SplashTimeout(string trackingId, string objectUrl)
        => new ActivePayload(LogisLogKeys.SplashTimeout) { TrackingId = trackingId, ObjectURL = objectUrl };

        /// <summary>
        /// 전체 작업은 아니고, 이러한 값을 이용해 어떤 방식으로 이 값을 만들어냈는지를 알려주기 위한 로그
        /// </summary>
        /// <param name="installerType">Installer type</param>
        public static ActivePayload LauncherIdCreated(string installerType)
        => new ActivePayload(LogisLogKeys.LauncherIdCreated) { InstallerType = installerType };

        /// <summary>
        /// dalsanex 파일 유무 확인 후 파일을 생성
        /// </summary>
        public static ActivePayload CreateDalsaNexIni()
        => new ActivePayload(LogisLogKeys.CreateDalsaNexIni);

        /// <summary>
        /// 대기열 시스템 진입 성공 시 
        /// 언제 차단 해제되었는지에 대한 값을 파악하기 위해서 로그를 남김
        /// </summary>
        public static ActivePayload TrafficBalancerActivated(long? order, long? totalNum, long? estimatedTimeSeconds)
        => new ActivePayload(LogisLogKeys.TrafficBalancerActivated) { Order = order, TotalNum = totalNum, EstimatedTimeSeconds = estimatedTimeSeconds };

        /// <summary>
        /// 대기열 타임아웃 또는 터미네이션, 대기열 대기 시간을 로그로 명시
        /// </summary>
        public static ActivePayload TrafficBalancerTerminated(long waitingDurationSeconds)
        => new ActivePayload(LogisLogKeys.TrafficBalancerTerminated) { WaitingDurationSeconds = waitingDurationSeconds };

        /// <summary>
        /// CircuitBreaker
        /// </summary>
        public static ActivePayload OccurCircuitBreaker()
        => new ActivePayload(LogisLogKeys.OccurCircuitBreaker);

        #endregion
    }
}
