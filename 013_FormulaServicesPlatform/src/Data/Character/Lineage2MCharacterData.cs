/*
 * Deserialization shapes for a paged character listing: the outer type carries a total count and
 * the "contents" array, and each inner item maps one character's JSON fields. Two computed
 * properties derive a class key and clan membership from the mapped fields.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Character
{
    /// <summary>
    ///  리니지2M 캐릭터 전체 정보
    /// </summary>
    public class Lineage2MCharacterData
    {
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }

        [JsonProperty("contents")]
        public IEnumerable<Lineage2MCharacterInnerData> CharacterInfos { get; set; }
    }

    /// <summary>
    /// 리니지2M 캐릭터 정보
    /// </summary>
    public class Lineage2MCharacterInnerData
    {
        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("character_id")]
        public string CharacterId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "class_card_id")]
        public string ClassCardId { get; set; }

        [JsonProperty(PropertyName = "class_card_name")]
        public string ClassCardName { get; set; }

        [JsonProperty(PropertyName = "class_card_awake_grade")]
        public int ClassCardAwakeGrade { get; set; }

        /// <summary>
        /// 캐릭터 로그인 시간 : 모바일 API 기준 Null일 수 있다.
        /// </summary>
        [JsonProperty("login_time", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime LoginTime { get; set; }

        /// <summary>
        /// 캐릭터 로그아웃 시간 : 모바일 API 기준 Null일 수 있다.
        /// </summary>
        [JsonProperty("logout_time", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime LogoutTime { get; set; }

        [JsonProperty("level")]
        public int Level { get; set; }

        /// <summary>
        /// The login and logout times skip a JSON null and stay at DateTime.MinValue; this property
        /// sets no such null handling.
        /// </summary>
        [JsonProperty("create_time")]
        public DateTime CreateTime { get; set; }

        [JsonProperty("clan_id")]
        public string ClanId { get; set; }
        /// <summary>
        /// Example: card "12" with awake grade 2 gives "12_awake2". A grade of 0 or below gives
        /// just "12", and a null card id with grade 0 gives an empty string.
        /// </summary>
        public string ClassId => ClassCardAwakeGrade > 0 ? $"{ClassCardId}_awake{ClassCardAwakeGrade}" : $"{ClassCardId}" ?? "";
        /// <summary>
        /// Only a non-empty id other than exactly "0" counts, so "0" and null give false while "00"
        /// gives true.
        /// </summary>
        public bool HasClan => !String.IsNullOrEmpty(ClanId) && !String.Equals(ClanId, "0", StringComparison.Ordinal);
    }
}
