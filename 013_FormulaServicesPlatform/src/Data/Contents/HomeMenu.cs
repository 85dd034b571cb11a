/*
 * Deserialized description of one home menu entry, covering its link, SSO type, names and URL.
 */
using Newtonsoft.Json;
using Formula.Data.Menu;

namespace Formula.Services.Platform.Data.Contents
{
    public class HomeMenu
    {
        /// <summary>
        /// ServiceNetwork defaults to None and IsNew to false, so a payload without menuWhether or
        /// iconWhether keeps those values.
        /// </summary>
        [JsonProperty("menuWhether")]
        public HomeMenuServiceNetwork ServiceNetwork { get; set; } = HomeMenuServiceNetwork.None;

        [JsonProperty("iconWhether")]
        public bool IsNew { get; set; } = false;

        public int Version { get; set; }

        public HomeMenuLinkType LinkType { get; set; }

        public SsoType LinkSsoType { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// NameL10n is filled from the l10n key, while Name binds under its own property name.
        /// </summary>
        [JsonProperty("l10n")]
        public string NameL10n { get; set; }

        public string ActiveMenu { get; set; }

        public string Url { get; set; }
    }
}
