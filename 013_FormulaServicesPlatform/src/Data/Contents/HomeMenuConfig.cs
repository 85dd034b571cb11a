using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Formula.Core.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Formula.Services.Platform.Converters;

namespace Formula.Services.Platform.Data.Contents
{
    public class HomeMenuConfig
    {
        /// <summary>
        /// The JSON key differs from the property name, so renaming either side breaks binding.
        /// </summary>
        [JsonProperty("homeSiteData")]
        public IEnumerable<HomeSubMenuConfig> TabMenus { get; set; }

        /// <summary>
        /// 우리만의 참 소통을 제안하라
        /// <br/>
        /// 이벤트 바로가기 버튼 URI 전환을 위한 플래그 (TAIN-1734)
        /// </summary>
        [DefaultValue(true)]//UserConfig 의 경우 설정 값 미존재 시, 빈 값(Null)을 반환한다. 본 플래그 활성(고집합)을 디폴트로 두기 위함
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool UseOutlink { get; set; }

        /// <summary>
        /// 우리만의 참 소통을 제안하라
        /// <br/>
        /// 이벤트 바로가기 버튼 URI 상수
        /// </summary>
        public string OutlinkUrl { get; set; }

        /// <summary>
        /// Parsed by KSTDateTimeConverter; null when absent.
        /// </summary>
        [JsonConverter(typeof(KSTDateTimeConverter))]
        public DateTime? OpenDate { get; set; }
        
        
        /// <summary>
        /// 게임 오픈 예정 툴팁
        /// </summary>
        public string TooltipMessage { get; set; }

        /// <summary>
        /// 정식 서비스 전 설치 가능 메시지
        /// </summary>
        public string PreInstallMessage { get; set; }
        
        /// <summary>
        /// 정식 서비스 전 게임 시작 가능 메시지
        /// </summary>
        public string CanPlayMessage { get; set; }

        /// <summary>
        /// 퍼플LIVE 광고 팝업 사용유무
        /// </summary>
        public bool UsePurpleLiveAdsPopup { get; set; }

        /// <summary>
        /// Custom Uri 시작 주소
        /// </summary>
        public IEnumerable<AppUriData> AppUris { get; set; }
        
        public string CommunityAlias { get; set; }

        public bool NeedCountryCode { get; set; }

        /// <summary>
        /// 커뮤니티 요청용 alias 목록
        /// </summary>
        public IEnumerable<string> GetCommunityAliasList()
        {
            // Null or empty gives an empty sequence, never null, so callers can enumerate
            // directly.
            if (string.IsNullOrEmpty(CommunityAlias))
            {
                return Enumerable.Empty<string>();
            }

            // Splits on commas, trims each entry and drops blanks: " a, ,b" yields "a" and "b".
            // The sequence is lazy and re-evaluated on each enumeration.
            return CommunityAlias
                ?.Split(',')
                ?.Select(x => x.Trim())
                ?.Where(x => !string.IsNullOrEmpty(x));
        }

        public TooltipMessageType GetTooltipMessageType()
        {
            // An empty or null message counts as Custom here, so GetTooltipMessageType never
            // returns None for it.
            if (string.IsNullOrEmpty(TooltipMessage))
            {
                return TooltipMessageType.Custom;
            }

            // Returns the first enum member whose Description, or its name when it has none,
            // equals TooltipMessage exactly; an unmatched message yields
            // default(TooltipMessageType), which is None, not Custom.
            return Enum.GetValues(typeof(TooltipMessageType))
                .OfType<TooltipMessageType>()
                .FirstOrDefault(x => TooltipMessage == (x.GetAttribute<DescriptionAttribute>()?.Description ?? x.ToString()));
        }
    }
}
