using Formula.Data.Game;
using Formula.Data.Modules;
using Newtonsoft.Json;
using System.ComponentModel;

namespace Formula.Data.Menu
{
    /// <summary>
    /// MenuSummaryInfo class for menu.json of game launcher, to store menu info respectively.
    /// </summary>
    public class MenuSummaryInfo
    {
        /// <summary>
        /// The id of the menu item.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The label of the menu item.
        /// *WARNING* : We deprecated “menuItemStyle“ because it does’t support the multilingual menu feature.
        ///             And the "label" is also deprecated after supporting the multilingual menu feature.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// The multilingual menu item.
        /// </summary>
        public string LabelId { get; set; }

        /// <summary>
        /// The kind of menu contents.
        /// General : General web content.
        /// Client : A client window.
        /// SignIn : SignInModal
        /// </summary>
        [JsonProperty("detailKind", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue("General")]
        public DetailKind Kind { get; set; }

        /// <summary>
        /// The content groups.
        /// </summary>
        public MenuGroup Group { get; set; }

        /// <summary>
        /// SubB is the next version of Level2 group.
        /// </summary>
        public MenuSubGroup SubGroup { get; set; }

        /// <summary>
        /// The menu details. More than one menu items can refer to the same details.
        /// </summary>
        public MenuDetailInfo Details { get; set; }

        /// <summary>
        /// The menu item enable flag.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(true)]
        public bool IsEnable { get; set; }
    }

}
