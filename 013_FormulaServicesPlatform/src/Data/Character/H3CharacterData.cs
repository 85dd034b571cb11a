/*
 * Maps a JSON payload for one character onto properties with Newtonsoft.Json, binding each
 * property to a snake_case key through JsonProperty. The payload covers favourite team, server,
 * team, guild, pennant, ranking and money fields. Every field is held as a string except the last
 * login time. HasClan is the only derived member, and it reads guild membership from GuildId.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Character
{
    public class H3CharacterData
    {
        [JsonProperty("fav_team_id")]
        public string FavTeamId { get; set; }

        [JsonProperty("fav_team_name")]
        public string FavTeamName { get; set; }

        [JsonProperty("emblem_id")]
        public string EmblemId { get; set; }

        /// <summary>
        /// 서버 id
        /// </summary>
        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("team_name")]
        public string TeamName { get; set; }

        /// <summary>
        /// 혈맹 엠블렘 id
        /// </summary>
        [JsonProperty("guild_emblem_id")] 
        public string GuildEmblemId { get; set; }

        /// <summary>
        /// 혈맹 이름
        /// </summary>
        [JsonProperty("guild_name")]
        public string GuildName { get; set; }

        /// <summary>
        /// 혈맹 id (혈맹 접속 여부)
        /// </summary>
        [JsonProperty("guild_id")]
        public string GuildId { get; set; }

        /// <summary>
        /// TeamLv is a string, like every property here except LastLoginDate, so the caller must
        /// parse level, point and money values before doing any arithmetic on them.
        /// </summary>
        [JsonProperty("team_lv")]
        public string TeamLv { get; set; }

        [JsonProperty("pennant_grade")]
        public string PennantGrade { get; set; }

        [JsonProperty("pennant_name")]
        public string PennantName { get; set; }

        [JsonProperty("fame_point")]
        public string FamePoint { get; set; }

        [JsonProperty("game_money")]
        public string GameMoney { get; set; }

        [JsonProperty("winning_ball  ")]
        public string WinningBall { get; set; }

        [JsonProperty("guild_member_count")]
        public string GuildMemberCount { get; set; }

        [JsonProperty("guild_master_name")]
        public string GuildMasterName { get; set; }
        [JsonProperty("guild_master_id")]
        public string GuildMasterId { get; set; }

        [JsonProperty("rank")]
        public string Rank { get; set; }

        [JsonProperty("rank_point")]
        public string RankPoint { get; set; }

        [JsonProperty("team_id")]
        public string TeamId { get; set; }

        [JsonProperty("guild_member_max_count")]
        public string GuildMemberMaxCount { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so when the key is absent the property keeps
        /// default(DateTime) instead of becoming null.
        /// </summary>
        [JsonProperty("last_login_date")]
        public DateTime LastLoginDate { get; set; }

        /// <summary>
        /// True only for a non-empty GuildId other than the literal "0": null, "" and "0" all give
        /// false, while "1024" gives true.
        /// </summary>
        public bool HasClan => !string.IsNullOrEmpty(GuildId) && !string.Equals(GuildId, "0");
    }
}
