/*
 * Holds one tab entry of the home menu, which HomeMenuConfig reads as a list from JSON key
 * homeSiteData. Most properties bind by their own names, but ServiceNetwork, IsNew and NameL10n
 * take the renamed keys menuWhether, iconWhether and l10n.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    public class HomeSubMenuConfig
    {
        /// <summary>
        /// Json.NET accepts the enum's number or its member name here, so 1 and "All" both give
        /// All.
        /// </summary>
        [JsonProperty("menuWhether")]
        public HomeMenuServiceNetwork ServiceNetwork { get; set; }

        /// <summary>
        /// A JSON true or false under iconWhether sets this flag.
        /// </summary>
        [JsonProperty("iconWhether")]
        public bool IsNew { get; set; }

        /// <summary>
        /// 일정 기간동안 NEW 아이콘 노출
        /// </summary>
        public bool KeepNew { get; set; }
        
        public HomeMenuLinkType LinkType { get; set; }
        
        public HomeMenuBrowserType BrowserType { get; set; }

        public string Name { get; set; }
        
        [JsonProperty("l10n")]
        public string NameL10n { get; set; }
        
        public string Url { get; set; }
        
        public IEnumerable<string> SupportedPathList { get; set; }
        
        public string PushCommand { get; set; }
        
       
        public string BoardAlias { get; set; }

        public string ShopCodes { get; set; }

        /// <summary>
        /// 분석 로그 키 스트링 deprecated
        /// </summary>
        public string LogDepthKey { get; set; }
        
        /// <summary>
        /// 분석로그 항목을 구분하는 정적 Key
        /// </summary>
        public string LogButtonKey { get; set; }
    }
}
