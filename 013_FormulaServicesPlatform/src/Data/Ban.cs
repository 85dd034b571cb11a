/*
 * Ban record that can be read from JSON through the property attributes or from XML through Parse.
 * Both fill the same properties, but Parse reads child elements with PascalCase names and never
 * sets Unbanned.
 */
namespace Formula.Services.Platform.Data
{
    #region Using Directives
    
    using System;
    using System.Xml;
    using Newtonsoft.Json;
    
    #endregion
    
    public class Ban
    {
        #region Public Properties
        
        [JsonProperty (PropertyName = "ban_id")]
        public int BanId { get; set; }

        [JsonProperty(PropertyName = "app_group_id")]
        public int AppGroupId { get; set; }

        [JsonProperty(PropertyName = "ban_policy_id")]
        public int BanPolicyId { get; set; }

        /// <summary>
        /// Not nullable, so a missing effective date reads as DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "effective_from")]
        public DateTime EffectiveFrom { get; set; }

        [JsonProperty(PropertyName = "effective_to")]
        public DateTime EffectiveTo { get; set; }

        /// <summary>
        /// The only nullable date; it stays null when absent or when Parse cannot read it.
        /// </summary>
        [JsonProperty(PropertyName = "user_unban_from")]
        public DateTime? UserUnbanFrom { get; set; }

        [JsonProperty(PropertyName = "ban_reason_code")]
        public int BanReasonCode { get; set; }

        [JsonProperty(PropertyName = "ban_reason")]
        public string BanReason { get; set; }

        [JsonProperty(PropertyName = "is_accumulative")]
        public bool IsAccumulative { get; set; }

        [JsonProperty(PropertyName = "registrar_type")]
        public int RegistrarType { get; set; }

        [JsonProperty(PropertyName = "registered")]
        public DateTime Registered { get; set; }
        
        [JsonProperty(PropertyName = "unbanner_type")]
        public int UnbannerType { get; set; }
        
        [JsonProperty(PropertyName = "unbanned")]
        public string Unbanned { get; set; }
        #endregion
        
        #region Public Methods
        /// <summary>
        /// Requires an element named exactly "Ban"; null or any other name throws ArgumentException
        /// before any parsing.
        /// </summary>
        public static Ban Parse(XmlNode xmlNode)
        {
            if (xmlNode == null || xmlNode.Name != "Ban")
            {
                throw new ArgumentException("Ban.Parse requires Ban XmlNode");
            }

            var ban = new Ban();
            // Child order does not matter, and unknown element names fall through the switch. A
            // missing child leaves its property at the default, and a repeated child overwrites
            // the earlier value.
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case "BanId":
                        // int.Parse throws FormatException on empty or non-numeric text and
                        // OverflowException outside the int range; either one aborts the whole
                        // parse.
                        ban.BanId = int.Parse(childNode.InnerText);
                        break;
                    case "AppGroupId":
                        ban.AppGroupId = int.Parse(childNode.InnerText);
                        break;
                    case "BanPolicyId":
                        ban.BanPolicyId = int.Parse(childNode.InnerText);
                        break;
                    case "EffectiveFrom":
                        // DateTime.Parse uses the current culture, so the same text can be read
                        // differently on another machine; unreadable text throws.
                        ban.EffectiveFrom = DateTime.Parse(childNode.InnerText);
                        break;
                    case "EffectiveTo":
                        ban.EffectiveTo = DateTime.Parse(childNode.InnerText);
                        break;
                    case "UserUnbanFrom":
                    {
                        // TryParse instead of Parse, so an empty or unreadable value leaves
                        // UserUnbanFrom null rather than failing the whole ban.
                        if (DateTime.TryParse(childNode.InnerText, out var result))
                        {
                            ban.UserUnbanFrom = result;
                        }

                        break;
                    }
                    case "BanReasonCode":
                        ban.BanReasonCode = int.Parse(childNode.InnerText);
                        break;
                    case "BanReason":
                        ban.BanReason = childNode.InnerText;
                        break;
                    case "IsAccumulative":
                        // bool.Parse accepts "True" or "false" in any letter case; "1" or "0"
                        // throws FormatException.
                        ban.IsAccumulative = bool.Parse(childNode.InnerText);
                        break;
                    case "RegistrarType":
                        ban.RegistrarType = int.Parse(childNode.InnerText);
                        break;
                    case "Registered":
                        ban.Registered = DateTime.Parse(childNode.InnerText);
                        break;
                    case "UnbannerType":
                        ban.UnbannerType = int.Parse(childNode.InnerText);
                        // There is no case for Unbanned, so a parsed Ban always has it null.
                        break;
                }
            }

            return ban;
        }
        #endregion
    }
}
