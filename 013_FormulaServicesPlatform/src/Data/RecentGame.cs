/*
 * Maps a paged JSON list of recent games, each with a game code, user id, numeric id and creation
 * and update times, plus an overall count.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data
{
    public class RecentGameResult
    {
        [JsonProperty("list")]
        public IEnumerable<RecentGameData> RecentGames;
        [JsonProperty("total_count")]
        public int TotalCount;
    }

    public class RecentGameData
    {
        /// <summary>
        /// The JSON key game_code fills a field named AppGroupCode, so the C# and JSON names differ
        /// here.
        /// </summary>
        [JsonProperty("game_code")]
        public string AppGroupCode;
        [JsonProperty("created_at")]
        public DateTime CreatedAt;
        [JsonProperty("id")]
        public int Id;
        [JsonProperty("last_updated_at")]
        public DateTime LastUpdatedAt;
        [JsonProperty("user_id")]
        public string UserId;
    }
}
