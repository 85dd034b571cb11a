/*
 * Clan reference nested under a character's "clan" key, holding the clan's ID and name.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Character
{
    public class LineageMCharacterClanData
    {
        [JsonProperty("clan_id")]
        public string ClanId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
