/*
 * Incoming game command, read from "cmd", "game_id" and "account", that names the game and user it
 * acts on.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class GameControlRequest : RequestBase
    {
        [JsonProperty("cmd")]
        public GameControlType ControlType { get; set; }

        [JsonProperty("game_id")]
        public string GameId { get; set; }

        [JsonProperty("account")]
        public string UserId { get; set; }

        public override string ToString()
        {
            // The command's number and name are written with no separator between them.
            return $"cmd: {(int) ControlType}{ControlType}, game_id: {GameId}, account: {UserId}";
        }
    }
}
