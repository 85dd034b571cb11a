/*
 * Immutable description of one account and character, filled entirely through the constructor. The
 * constructor stores all fourteen values unchecked, so nulls pass through. Every property except
 * Order is serialized under a snake_case JSON name, and several of those names differ from the C#
 * ones, so match on the attribute rather than the property name.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class AccountInfo
    {
        public AccountInfo(string userId, string nickName, string account, string displayName, string accountType, string userCredentialCode, string accountMarketType,
                           string serverName, string characterName, string classNumber, string lastLoginDate, string serverId, string characterId, int order)
        {
            UserId = userId;
            NickName = nickName;
            Account = account;
            DisplayName = displayName;
            AccountType = accountType;
            UserCredentialCode = userCredentialCode;
            AccountMarketType = accountMarketType;
            ServerName = serverName;
            CharacterName = characterName;
            ClassNumber = classNumber;
            LastLoginDate = lastLoginDate;
            ServerId = serverId;
            CharacterId = characterId;
            Order = order;
        }

        [JsonProperty("user_id")]
        public string UserId { get; }

        /// <summary>
        /// NickName is read and written as user_name, and Account as login_name.
        /// </summary>
        [JsonProperty("user_name")]
        public string NickName { get; }

        [JsonProperty("login_name")]
        public string Account { get; }

        [JsonProperty("display_name")]
        public string DisplayName { get; }

        /// <summary>
        /// AccountType maps to auth_provider_code, not to a field named for a type.
        /// </summary>
        [JsonProperty("auth_provider_code")]
        public string AccountType { get; }

        [JsonProperty("user_credential_code")]
        public string UserCredentialCode { get; }

        [JsonProperty("auth_market_type")]
        public string AccountMarketType { get; }

        [JsonProperty("server_name")]
        public string ServerName { get; }

        [JsonProperty("character_name")]
        public string CharacterName { get; }

        [JsonProperty("class_number")]
        public string ClassNumber { get; }

        [JsonProperty("last_login_date")]
        public string LastLoginDate { get; }

        [JsonProperty("server_id")]
        public string ServerId { get; }

        [JsonProperty("character_id")]
        public string CharacterId { get; }

        /// <summary>
        /// Order has no JsonProperty, so it takes whatever naming the serializer applies by
        /// default.
        /// </summary>
        public int Order { get; }
    }
}
