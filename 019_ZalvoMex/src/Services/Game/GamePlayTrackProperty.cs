namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 플레이 트랙 속성
    /// </summary>
    public class GamePlayTrackProperty
    {
        /// <summary>
        /// 트랙 분석 타입
        /// </summary>
        private string _trackAnalyticsType;

        /// <summary>
        /// 사용 게임 아이디
        /// </summary>
        private string _stageID;

        /// <summary>
        /// Gpota 팟 코드
        /// </summary>
        private string _gpotaPodCode;
        /// <summary>
        /// Gpota 업그레이드 타입
        /// </summary>
        private string _gpotaUpgradeType;
    }
}
