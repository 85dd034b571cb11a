using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PreOrder
{
    /// <summary>
    /// 선주문 멀티 계정 정보 입니다.
    /// </summary>
    public class PreOrderMultiPlayAccount
    {
        /// <summary>
        /// This is a subset of MultiPlayAccountInfo that shares its JSON names but has no
        /// credential, market type, login date or server and character IDs. Values are stored as
        /// given, including nulls.
        /// </summary>
        public PreOrderMultiPlayAccount(string userId, string nickName, string account, string displayName, string accountType,
                                        string serverName, string characterName, string classNumber, int order)
        {
            this.UserId = userId;
            this.NickName = nickName;
            this.Account = account;
            this.DisplayName = displayName;
            this.AccountType = accountType;
            this.ServerName = serverName;
            this.CharacterName = characterName;
            this.ClassNumber = classNumber;
            // Order is always written and is 0 when unset.
            this.Order = order;
        }

        /// <summary>
        /// 사용자 ID 입니다.
        /// </summary>
        [JsonProperty("user_id")]
        public string UserId { get; }

        /// <summary>
        /// 사용 계정 별칭 입니다.
        /// </summary>
        [JsonProperty("user_name")]
        public string NickName { get; }

        /// <summary>
        /// 계정 ID 입니다.
        /// </summary>
        [JsonProperty("login_name")]
        public string Account { get; }

        /// <summary>
        /// 계정 표시 명 입니다.
        /// </summary>
        [JsonProperty("display_name")]
        public string DisplayName { get; }

        /// <summary>
        /// 인증 방식 입니다.
        /// </summary>
        [JsonProperty("auth_provider_code")]
        public string AccountType { get; }

        /// <summary>
        /// 게임 서버 명 입니다.
        /// </summary>
        [JsonProperty("server_name")]
        public string ServerName { get; }

        /// <summary>
        /// 캐릭터 명 입니다.
        /// </summary>
        [JsonProperty("character_name")]
        public string CharacterName { get; }

        /// <summary>
        /// 캐릭터 직업 코드 입니다.
        /// </summary>
        [JsonProperty("class_number")]
        public string ClassNumber { get; }

        /// <summary>
        /// 정렬 순서 값 입니다.
        /// </summary>
        [JsonProperty("order")]
        public int Order { get; }
    }
}
