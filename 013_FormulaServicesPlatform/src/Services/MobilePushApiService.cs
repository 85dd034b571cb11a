using System;
using System.Threading.Tasks;
using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// 모바일 푸시 API 클래스.
    /// </summary>
    public sealed class MobilePushApiService : IMobilePushApiService
    {
        private const string MobilePushDevicesUri = "/mobile_push/v1.0/devices";
        private const string MobilePushSingleDeviceUri = "/mobile_push/v1.0/device";

        private readonly ApiGate apiGate;

        public MobilePushApiService(ApiGate apiGate)
        {
            this.apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
        }

        /// <summary>
        /// 모바일 푸시 디바이스 해제.
        /// </summary>
        /// <param name="appId">앱 아이디</param>
        /// <param name="deviceToken">디바이스 토큰</param>
        /// <param name="provider">프로바이더코드 <see cref="MobilePushProviderCode"/></param>
        /// <returns>unregister 실패 : Error 코드 -304 전달받음</returns>
        public async Task<MobilePushDevicesResponse> UnRegisterMobilePushDevicesAsync(
            string appId,
            string deviceToken,
            MobilePushProviderCode provider = MobilePushProviderCode.NPNs)
        {
            // Unregister leaves country, language, time zone and both consent flags null, so the
            // DELETE body carries only the app id, token and provider.
            var requestBody = CreateRequestBody(
                appId: appId,
                deviceToken: deviceToken,
                providerCode: provider);

            try
            {
                var response =
                    await apiGate.DeleteAsync<MobilePushDevicesResponse>(MobilePushSingleDeviceUri, body: requestBody).ConfigureAwait(false);

                return response;
            }
            catch (Exception)
            {
                // Any exception becomes a response carrying Error -304, so callers must check
                // Error instead of catching. Register and update use the same value.
                return new MobilePushDevicesResponse()
                {
                    Error = -304
                };
            }
        }

        /// <summary>
        /// 모바일 푸시 디바이스 등록.
        /// </summary>
        /// <param name="appId">앱 아이디</param>
        /// <param name="deviceToken">디바이스 토큰</param>
        /// /// <param name="country">유저 설정 국가코드</param>
        /// /// <param name="language">유저 설정 언어</param>
        /// /// <param name="timeZone">유저 설정 시간대</param>
        /// /// <param name="adPushEnable">광고성 푸시 수신동의 여부</param>
        /// /// <param name="nightPushEnable">야간 푸시 수신동의 여부</param>
        /// <param name="provider">PNS, GCM 구분코드 null - 자동 식별 PC : 1921, Mobile : 1922</param>
        /// <returns>Register 실패 : Error 코드 -304 전달받음</returns>
        public async Task<MobilePushDevicesResponse> RegisterMobilePushDevicesAsync(
            string appId,
            string deviceToken,
            string country,
            string language,
            string timeZone,
            bool adPushEnable = true,
            bool nightPushEnable = true,
            MobilePushProviderCode provider = MobilePushProviderCode.NPNs)
        {
            var requestBody = CreateRequestBody(
                appId: appId,
                deviceToken: deviceToken,
                providerCode: provider,
                country: country,
                language: language,
                timeZone: timeZone,
                adPushEnable: adPushEnable,
                nightPushEnable: nightPushEnable);

            try
            {
                // Registration goes to the plural devices path. Update and unregister go to the
                // singular device path, with PUT and DELETE.
                var response =
                    await apiGate.PostAsync<MobilePushDevicesResponse>(MobilePushDevicesUri, body: requestBody).ConfigureAwait(false);

                return response;
            }
            catch (Exception)
            {
                return new MobilePushDevicesResponse()
                {
                    Error = -304
                };
            }
        }

        /// <summary>
        /// 모바일 푸시 디바이스 업데이트.
        /// </summary>
        /// <param name="appId">앱 아이디</param>
        /// <param name="deviceToken">디바이스 토큰</param>
        /// /// <param name="country">유저 설정 국가코드</param>
        /// /// <param name="language">유저 설정 언어</param>
        /// /// <param name="timeZone">유저 설정 시간대</param>
        /// /// <param name="adPushEnable">광고성 푸시 수신동의 여부</param>
        /// /// <param name="nightPushEnable">야간 푸시 수신동의 여부</param>
        /// <param name="provider">PNS, GCM 구분코드 null - 자동 식별 PC : 1921, Mobile : 1922</param>
        /// <returns>Update 실패 : Error 코드 -304 전달받음</returns>
        public async Task<MobilePushDevicesResponse> UpdateMobilePushDeviceAsync(
            string appId,
            string deviceToken,
            string country,
            string language,
            string timeZone,
            bool adPushEnable = true,
            bool nightPushEnable = true,
            MobilePushProviderCode provider = MobilePushProviderCode.NPNs)
        {
            var requestbody = CreateRequestBody(
                appId: appId,
                deviceToken: deviceToken,
                providerCode: provider,
                country: country,
                language: language,
                timeZone: timeZone,
                adPushEnable: adPushEnable,
                nightPushEnable: nightPushEnable);

            try
            {
                var response =
                    await apiGate.PutAsync<MobilePushDevicesResponse>(MobilePushSingleDeviceUri, body: requestbody).ConfigureAwait(false);

                return response;
            }
            catch (Exception)
            {
                return new MobilePushDevicesResponse()
                {
                    Error = -304
                };
            }
        }

        private MobilePushDevicesRequest CreateRequestBody(
            string appId,
            string deviceToken,
            MobilePushProviderCode providerCode,
            bool? adPushEnable = null,
            bool? nightPushEnable = null,
            string country = null,
            string language = null,
            string timeZone = null)
        {
            // The consent flags are nullable here, so an unset flag stays null and is not sent as
            // false.
            return new MobilePushDevicesRequest
            {
                AppId = appId,
                DeviceToken = deviceToken,
                ProviderCode = providerCode,
                Country = country,
                Language = language,
                TimeZone = timeZone,
                AdPushEnable = adPushEnable,
                NightPushEnable = nightPushEnable
            };
        }
    }
}
