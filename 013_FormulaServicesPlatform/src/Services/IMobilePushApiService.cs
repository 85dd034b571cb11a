using System.Threading.Tasks;
using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Mobile push device registration. Register, unregister and update all default the provider to
    /// NPNs, and both push flags default to on.
    /// </summary>
    public interface IMobilePushApiService
    {
        #region Routes

        /// <summary>
        /// 모바일 푸시 디바이스 등록
        /// </summary>
        /// <param name="appId">클라이언트 애플리케이션 ID</param>
        /// <param name="deviceToken">디바이스 토큰</param>
        /// <param name="country">서비스지역 - ko(국내), uk(글로벌-영국), us(글로벌-미국) 등</param>
        /// <param name="language">서비스언어 - ko(한글), en(영어), tw(중국어_번체), th(태국어), it(이탈리아어), de(독일어), fr(불어) 등</param>
        /// <param name="timeZone">시간대 코드</param>
        /// <param name="adPushEnable">광고성 정보 수신 여부</param>
        /// <param name="nightPushEnable">야간 푸시 수신 여부</param>
        /// <param name="provider">푸시 프로바이더, Default 는 NPNs</param>
        Task<MobilePushDevicesResponse> RegisterMobilePushDevicesAsync(
            string appId,
            string deviceToken,
            string country,
            string language,
            string timeZone,
            bool adPushEnable = true,
            bool nightPushEnable = true,
            MobilePushProviderCode provider = MobilePushProviderCode.NPNs);

        /// <summary>
        /// 모바일 푸시 디바이스 등록 취소
        /// </summary>        
        /// <param name="appId">클라이언트 애플리케이션 ID</param>
        /// <param name="deviceToken">디바이스 토큰</param>
        Task<MobilePushDevicesResponse> UnRegisterMobilePushDevicesAsync(
            string appId,
            string deviceToken,
            MobilePushProviderCode provider = MobilePushProviderCode.NPNs);

        /// <summary>
        /// 디바이스 정보 업데이트
        /// </summary>        
        /// <param name="appId">클라이언트 애플리케이션 ID</param>
        /// <param name="deviceToken">디바이스 토큰</param>
        /// <param name="country">서비스지역 - ko(국내), uk(글로벌-영국), us(글로벌-미국) 등</param>
        /// <param name="language">서비스언어 - ko(한글), en(영어), tw(중국어_번체), th(태국어), it(이탈리아어), de(독일어), fr(불어) 등</param>
        /// <param name="timeZone">시간대 코드</param>
        /// <param name="adPushEnable">광고성 정보 수신 여부</param>
        /// <param name="nightPushEnable">야간 푸시 수신 여부</param>
        /// <param name="provider">푸시 프로바이더, Default 는 NPNs</param>
        Task<MobilePushDevicesResponse> UpdateMobilePushDeviceAsync(
            string appId,
            string deviceToken,
            string country,
            string language,
            string timeZone,
            bool adPushEnable = true,
            bool nightPushEnable = true,
            MobilePushProviderCode provider = MobilePushProviderCode.NPNs);
        #endregion Routes
    }
}
