using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    /// <summary>
    /// AMP 인증을 통해 반환된 데이터 1건.
    /// </summary>
    public class LatestCharacterData
    {
        /// <summary>
        /// Client_code
        /// </summary>
        [JsonProperty("game_code")]
        public string GameCode { get; set; }

        /// <summary>
        /// 플레이어 아이디
        /// </summary>
        [JsonProperty("user_id")]
        public string UserId { get; set; }

        /// <summary>
        /// 게임계정 _id
        /// </summary>
        [JsonProperty("game_account_id")]
        public string GameAccountId { get; set; }

        /// <summary>
        /// 서버 아이디
        /// </summary>
        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        /// <summary>
        /// 서버 이름
        /// </summary>
        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        /// <summary>
        /// 캐릭터 아이디
        /// </summary>
        [JsonProperty("character_id")]
        public string CharacterId { get; set; }

        /// <summary>
        /// 캐릭터 명
        /// </summary>
        [JsonProperty("character_name")]
        public string CharacterName { get; set; }

        /// <summary>
        /// 마지막 로그인 날짜
        /// </summary>
        [JsonProperty("last_login_date")]
        public DateTime? LastLoginDate { get; set; }

        /// <summary>
        /// 마지막 게임 종료 일시
        /// </summary>
        [JsonProperty("last_logout_date")]
        public DateTime? LastLogoutDate { get; set; }

        /// <summary>
        /// 계정 생성 일시
        /// </summary>
        [JsonProperty("create_date")]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// ON에 업로드된 캐릭터 이미지 s3 key.
        /// </summary>
        [JsonProperty("purpleon_image_key")]
        public string PurpleOnImageKey { get; set; }
    }
}
