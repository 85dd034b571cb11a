/*
 * Immutable multi-play account record for web service exchange, serialized with Newtonsoft.Json
 * under snake_case keys. Every value is set once by the constructor and read through get-only
 * properties. It shares its keys with PreOrderMultiPlayAccount and adds a credential code, market
 * type, last login date, server ID and character ID.
 */
using Formula.Services.Platform.Data.PreOrder;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleOn
{
    /// <summary>
    /// Web 서비스 통신 에서 사용 되는 멀티 플레이 계정 정보 입니다.
    /// </summary>
    public class MultiPlayAccountInfo
    {
        /// <summary>
        /// All arguments but order are strings passed by position, so callers must keep this exact
        /// order. accountMarketType comes before userCredentialCode here, though the properties are
        /// declared the other way round, and swapping the two still compiles.
        /// </summary>
        public MultiPlayAccountInfo(string userId, string nickName, string account, string displayName, string accountType,
                                        string accountMarketType, string userCredentialCode, 
                                        string serverName, string characterName, string classNumber, string lastLoginDate,
                                        string serverId, string characterId, int order)
        {
            this.UserId = userId;
            this.NickName = nickName;
            this.Account = account;
            this.DisplayName = displayName;
            this.AccountType = accountType;
            this.UserCredentialCode = userCredentialCode;
            this.AccountMarketType = accountMarketType;
            this.ServerName = serverName;
            this.CharacterName = characterName;
            this.ClassNumber = classNumber;
            this.LastLoginDate = lastLoginDate;
            this.ServerId = serverId;
            this.CharacterId = characterId;
            this.Order = order;
        }

        [JsonProperty("user_id")]
        public string UserId { get; }

        [JsonProperty("user_name")]
        public string NickName { get; }

        [JsonProperty("login_name")]
        public string Account { get; }

        [JsonProperty("display_name")]
        public string DisplayName { get; }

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

        /// <summary>
        /// The date is stored as the raw string given; nothing here parses or checks its format.
        /// </summary>
        [JsonProperty("last_login_date")]
        public string LastLoginDate { get; }

        [JsonProperty("server_id")]
        public string ServerId { get; }

        [JsonProperty("character_id")]
        public string CharacterId { get; }

        /// <summary>
        /// The caller supplies this sort value; nothing in this type sorts by it or checks it.
        /// </summary>
        [JsonProperty("order")]
        public int Order { get; }
    }
}
