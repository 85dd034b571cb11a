/*
 * Holds launcher settings that Json.NET builds through the JsonConstructor, which matches each
 * parameter name to a JSON property. Most properties are get-only and fixed once the object is
 * built. SsoDomain and CommunityDomain can be replaced later only through UpdateDomains.
 * ExternalBrowsingUris and TestRoles are not constructor parameters, so they stay null until a
 * caller sets them. GameId, UpdateServerAddress and UpdateServerCompanyId satisfy
 * ISoltaLorSetting.
 */
using Formula.Core;
using Formula.Data.Menu;
using Formula.Data.Models;
using Formula.Domain;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Formula.Data.Launcher
{
    public class LauncherAppConfig : ISoltaLorSetting
    {
        /// <summary>
        /// Json.NET passes each parameter the JSON property with the same name, ignoring case. A
        /// property that is absent gets the type's default: null for strings, collections and info
        /// objects, 0 for multiAccountMaxCount. Adding a setting means adding both a parameter and
        /// a get-only property here, or the value is dropped.
        /// </summary>
        [JsonConstructor]
        public LauncherAppConfig(
            string presenceId,
            string appName,
            string programId,
            NcGatewayInfo cliGate,
            NcGatewayInfo apiGate,
            string appInsightsKey,
            string appInsightsEndpointUri,
            string appsFlyerHostUri,
            IEnumerable<string> ssoDomain,
            string loginWebUri,
            string loginWebSignInUri,
            string thirdPartyWebUri,
            string logDHostUri,
            BrowsingUri myPageUri,
            string homeDomainUri,
            string loungeUri,
            string purchaseHistoryUri,
            string signUpProcessUri,
            string playNcAppId,
            string maintenanceServiceUri,
            string staySignedInGuideUri,
            string purpleFaqUri,
            string openSourceLicenseUri,
            string updateFileCommonErrorFaqUri,
            string policyPrivacyUri,
            string title,
            MaintenanceConfigInfo maintenanceConfigInfo,
            ErrorReportConfigInfo errorReportConfigInfo,
            LanleDorInfo lanleDorInfo,
            PbnInfo pbnInfo,
            AppIdInfo purpleAgentInfo,
            MyRoles[] maintenanceRoles,
            int multiAccountMaxCount,
            IEnumerable<AppLanguage> supportsLanguage,
            IEnumerable<AccountType> supportsSignInTypes,
            LauncherConfigUriInfo launcherConfigUriInfo,
            IEnumerable<MenuConfigUri> menuConfigUriInfo,
            AppSettingEnableInfo appSettingEnableInfo,
            string gameId,
            string updateServerAddress,
            CompanyId updateServerCompanyId,
            string appId,
            string rightsOfDataSubjectsUri,
            string doNotSellMyPersonalDataUri,
            string purpleBrandWebUri,
            string accountWebUri,
            string teenagerGamePlayTimeUri,
            BrowsingUri purpleBrandWebDownloadUri,
            BrowsingUri maintenancePushSettingGuidanceUri,
            string visualCppRedistributableFaqUri,
            string purpleCdnDomain,
            IEnumerable<string> communityDomain,
            string platformIntegrationPreAgreementUri,
            string launcherTeamsApiUrl,
            string purpleOnPlayUri,
            AdultInfo adultInfo,
            string cookiePolicyUri,
            string profileImageUri,
            string registryName,
            string couponBoxUri
        )
        {
            // Values are stored exactly as received, without validation or trimming, so a missing
            // or empty key in the source JSON shows up here as null or "".
            PresenceId = presenceId;
            AppName = appName;
            ProgramId = programId;
            CliGate = cliGate;
            ApiGate = apiGate;
            AppInsightsKey = appInsightsKey;
            AppInsightsEndpointUri = appInsightsEndpointUri;
            AppsFlyerHostUri = appsFlyerHostUri;
            // The sequence reference is kept as given rather than copied; if it is a lazy query,
            // every later enumeration runs it again.
            SsoDomain = ssoDomain;
            LoginWebUri = loginWebUri;
            LoginWebSignInUri = loginWebSignInUri;
            ThirdPartyWebUri = thirdPartyWebUri;
            LogDHostUri = logDHostUri;
            MyPageUri = myPageUri;
            HomeDomainUri = homeDomainUri;
            LoungeUri = loungeUri;
            PurchaseHistoryUri = purchaseHistoryUri;
            SignUpProcessUri = signUpProcessUri;
            PlayNcAppId = playNcAppId;
            MaintenanceServiceUri = maintenanceServiceUri;
            StaySignedInGuideUri = staySignedInGuideUri;
            PurpleFaqUri = purpleFaqUri;
            OpenSourceLicenseUri = openSourceLicenseUri;
            UpdateFileCommonErrorFaqUri = updateFileCommonErrorFaqUri;
            PolicyPrivacyUri = policyPrivacyUri;
            Title = title;
            MaintenanceConfigInfo = maintenanceConfigInfo;
            ErrorReportConfigInfo = errorReportConfigInfo;
            LanleDorInfo = lanleDorInfo;
            PbnInfo = pbnInfo;
            PurpleAgentInfo = purpleAgentInfo;
            MaintenanceRoles = maintenanceRoles;
            // A missing key leaves this at 0, which callers see as a maximum of zero accounts.
            MultiAccountMaxCount = multiAccountMaxCount;
            SupportsLanguage = supportsLanguage;
            SupportsSignInTypes = supportsSignInTypes;
            GameId = gameId;
            UpdateServerAddress = updateServerAddress;
            UpdateServerCompanyId = updateServerCompanyId;
            AppId = appId;
            LauncherConfigUriInfo = launcherConfigUriInfo;
            MenuConfigUriInfo = menuConfigUriInfo;
            // This is the only parameter with a fallback. A missing appSettingEnableInfo key
            // yields a fresh default instance, so AppSettingEnableInfo is never null after
            // construction. Every other reference property can still be null.
            AppSettingEnableInfo = appSettingEnableInfo ?? new AppSettingEnableInfo();
            RightsOfDataSubjectsUri = rightsOfDataSubjectsUri;
            DoNotSellMyPersonalDataUri = doNotSellMyPersonalDataUri;
            PurpleBrandWebUri = purpleBrandWebUri;
            AccountWebUri = accountWebUri;
            TeenagerGamePlayTimeUri = teenagerGamePlayTimeUri;
            PurpleBrandWebDownloadUri = purpleBrandWebDownloadUri;
            MaintenancePushSettingGuidanceUri = maintenancePushSettingGuidanceUri;
            VisualCppRedistributableFaqUri = visualCppRedistributableFaqUri;
            PurpleCdnDomain = purpleCdnDomain;
            CommunityDomain = communityDomain;
            PlatformIntegrationPreAgreementUri = platformIntegrationPreAgreementUri;
            LauncherTeamsApiUrl = launcherTeamsApiUrl;
            PurpleOnPlayUri = purpleOnPlayUri;
            AdultInfo = adultInfo;
            CookiePolicyUri = cookiePolicyUri;
            ProfileImageUri = profileImageUri;
            RegistryName = registryName;
            CouponBoxUri = couponBoxUri;
        }

        public string PresenceId { get; }

        public string AppName { get; }

        public string ProgramId { get; }

        /// <summary>
        /// CliGate and ApiGate carry a host and port; their HostWithProtocol adds a scheme derived
        /// from the port.
        /// </summary>
        public NcGatewayInfo CliGate { get; }

        public NcGatewayInfo ApiGate { get; }

        public string AppInsightsKey { get; }

        /// <summary>
        /// Where AppInsights and AppsFlyer send their records; null keeps each library's own host.
        /// </summary>
        public string AppInsightsEndpointUri { get; }

        public string AppsFlyerHostUri { get; }

        /// <summary>
        /// The private setter exists so UpdateDomains can swap the list after construction; outside
        /// code can only read it.
        /// </summary>
        public IEnumerable<string> SsoDomain { get; private set; }

        public string LoginWebUri { get; }

        public string LoginWebSignInUri { get; }

        public string ThirdPartyWebUri { get; }

        public string LogDHostUri { get; }

        public BrowsingUri MyPageUri { get; }

        public string HomeDomainUri { get; }

        public string LoungeUri { get; }

        public string PurchaseHistoryUri { get; }

        public string SignUpProcessUri { get; }

        public string PlayNcAppId { get; }

        public string MaintenanceServiceUri { get; }

        public string StaySignedInGuideUri { get; }

        public string PurpleFaqUri { get; }

        public string OpenSourceLicenseUri { get; }

        public string UpdateFileCommonErrorFaqUri { get; }

        public string PolicyPrivacyUri { get; }

        /// <summary>
        /// 퍼플 원(퍼플온) 브랜드 웹사이트 URl
        /// </summary>
        public string PurpleBrandWebUri { get; }

        /// <summary>
        /// 퍼플 원(퍼플온) 다운로드
        /// </summary>
        public BrowsingUri PurpleBrandWebDownloadUri { get; }

        /// <summary>
        /// 공지 PUSH 사용 유도 URL
        /// </summary>
        public BrowsingUri MaintenancePushSettingGuidanceUri { get; }

        public string Title { get; }

        public MaintenanceConfigInfo MaintenanceConfigInfo { get; }

        public ErrorReportConfigInfo ErrorReportConfigInfo { get; }

        public LanleDorInfo LanleDorInfo { get; }

        public PbnInfo PbnInfo { get; }

        public AppIdInfo PurpleAgentInfo { get; }

        /// <summary>
        /// An array, not a sequence, so callers can index it directly; it is null when the key is
        /// missing.
        /// </summary>
        public MyRoles[] MaintenanceRoles { get; }

        public int MultiAccountMaxCount { get; }

        /// <summary>
        /// Like the other sequences, these are null rather than empty when their keys are absent
        /// from the JSON.
        /// </summary>
        public IEnumerable<AppLanguage> SupportsLanguage { get; }

        public IEnumerable<AccountType> SupportsSignInTypes { get; }

        /// <summary>
        /// 레거시 쿼리(?)가 붙어있는 기존 외부 브라우저 표시 URL
        /// </summary>
        public IEnumerable<string> ExternalBrowsingUris { get; set; }

        /// <summary>
        /// 테스트에 사용중인 계정 국가
        /// 서버와 관계없이 엔진 자체 기준으로 테스트 및 디버깅용으로만 사용합니다.
        /// </summary>
        public MyRoles[] TestRoles { get; set; }

        /// <summary>
        /// Bound from launcherConfigUriInfo; no default object is created, unlike
        /// AppSettingEnableInfo.
        /// </summary>
        public LauncherConfigUriInfo LauncherConfigUriInfo { get; }

        public IEnumerable<MenuConfigUri> MenuConfigUriInfo { get; }

        /// <summary>
        /// Never null once the constructor has run, because of the fallback there.
        /// </summary>
        public AppSettingEnableInfo AppSettingEnableInfo { get; }

        /// <summary>
        /// PDS(정보주체의 권리)
        /// </summary>
        public string RightsOfDataSubjectsUri { get; }

        /// <summary>
        /// DNSMPD(내 개인 정보를 판매하지 마세요)
        /// </summary>
        public string DoNotSellMyPersonalDataUri { get; }

        public string AccountWebUri { get; }

        /// <summary>
        /// 청소년 게임 시간
        /// </summary>
        public string TeenagerGamePlayTimeUri { get; }

        /// <summary>
        /// Visual C++ 2015-2019 Redistributable 패키지 설치 Guide
        /// </summary>
        public string VisualCppRedistributableFaqUri { get; }

        /// <summary>
        /// 퍼플 CDN 도메인
        /// </summary>
        public string PurpleCdnDomain { get; }

        /// <summary>
        /// 퍼플론 비정상 처리 사용 중지 할 도메인
        /// </summary>
        public IEnumerable<string> CommunityDomain { get; private set; }

        /// <summary>
        /// 퍼플 게임 연동 사전 약정서
        /// </summary>
        public string PlatformIntegrationPreAgreementUri { get; }

        /// <summary>
        /// 라운지 팀즈 API URI
        /// </summary>
        public string LauncherTeamsApiUrl { get; }

        /// <summary>
        /// Play 게임 URL
        /// </summary>
        public string PurpleOnPlayUri { get; }

        /// <summary>
        /// [영구] 퍼플 온 런처 App ID
        /// </summary>
        public string AppId { get; }

        /// <summary>
        /// 양심표시
        /// </summary>
        public AdultInfo AdultInfo { get; }

        /// <summary>
        /// 쿠키 설정 정책
        /// </summary>
        public string CookiePolicyUri { get; }

        /// <summary>
        /// 프로필 이미지 URI
        /// </summary>
        public string ProfileImageUri { get; }

        /// <summary>
        /// Bound like the other strings; it is null when the registryName key is missing.
        /// </summary>
        public string RegistryName { get; }

        public string CouponBoxUri { get; }

        #region [ISoltaLorSetting]

        /// <summary>
        /// Members required by ISoltaLorSetting, bound from the JSON like the rest.
        /// </summary>
        public string GameId { get; }

        /// <summary>
        /// Bound from updateServerAddress; a missing key leaves it null, and UpdateServerCompanyId
        /// then holds the enum's default value.
        /// </summary>
        public string UpdateServerAddress { get; }

        public CompanyId UpdateServerCompanyId { get; }

        #endregion [ISoltaLorSetting]

        /// <summary>
        /// Replaces either domain list only when the new value is non-null and has at least one
        /// element; otherwise the current value stays. For example, UpdateDomains(new[] { "a" },
        /// new string[0]) sets SsoDomain to ["a"] and leaves CommunityDomain unchanged. Passing
        /// null for both does nothing. Neither list can be cleared to empty through this method.
        /// </summary>
        public void UpdateDomains(IEnumerable<string> ssoDomain, IEnumerable<string> communityDomain)
        {
            // Any() enumerates the first element, so a lazy sequence runs once here and again
            // whenever SsoDomain is read later.
            if (ssoDomain != null && ssoDomain.Any())
            {
                SsoDomain = ssoDomain;
            }

            // The same rule applies independently, so one list can be replaced while the other is
            // kept.
            if (communityDomain != null && communityDomain.Any())
            {
                CommunityDomain = communityDomain;
            }
        }
    }
}
