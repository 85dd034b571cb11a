namespace Formula.Agents.Models
{
    /// <summary>
    /// LiveStreaming 요청에 사용하는 파라미터 모델.
    /// </summary>
    public class LiveStreamingParameters
    {
        /// <summary>
        /// 게임 ID
        /// </summary>
        public string GameId { get; set; }
        /// <summary>
        /// 유저 GUID
        /// </summary>
        public string UserGuid { get; set; }
        /// <summary>
        /// 토큰
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 앱 그룹 코드
        /// </summary>
        public string AppGroupCode { get; set; }
        /// <summary>
        /// 서비스 네트워크
        /// </summary>
        public string ServiceNetwork { get; set; }
        /// <summary>
        /// 디바이스 ID
        /// </summary>
        public string DeviceId { get; set; }
    }
}
