using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    /// <summary>
    /// A player's character details as returned by a game service, bound by the snake_case JSON
    /// names on each property. LoginTime and LogoutTime are nullable, so a missing or null time
    /// deserializes to null rather than DateTime.MinValue.
    /// </summary>
    public class Aion2CharacterData
    {
        /// <summary>
        /// 계정 id
        /// </summary>
        [JsonProperty("account_id")]
        public string AccountId { get; set; }

        /// <summary>
        /// 캐릭터 아이디(기본키)
        /// </summary>
        [JsonProperty("character_id")]
        public string CharacterId { get; set; }

        /// <summary>
        /// 캐릭터 이름
        /// </summary>
        [JsonProperty("character_name")]
        public string CharacterName { get; set; }

        /// <summary>
        /// 로그인 시간
        /// </summary>
        [JsonProperty("login_time")]
        public DateTime? LoginTime { get; set; }

        /// <summary>
        /// 로그아웃 시간
        /// </summary>
        [JsonProperty("logout_time")]
        public DateTime? LogoutTime { get; set; }

        /// <summary>
        /// 서버 아이뒤
        /// </summary>
        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        /// <summary>
        /// 서버 이름
        /// </summary>
        [JsonProperty("server_name")]
        public string ServerName { get; set; }
    }
}
