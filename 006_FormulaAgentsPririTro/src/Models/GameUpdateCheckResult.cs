/*
 * Update-check result that adds a need_update flag. The first constructor casts its response code
 * to int and sets NeedsUpdate. The second passes a raw int code and a message and leaves
 * NeedsUpdate false. Both rely on the base to reject empty game or user ids.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class GameUpdateCheckResult : GameControlResult
    {
        public GameUpdateCheckResult(GameControlType controlType, string gameId, string userId,
            bool needsUpdate, PurpleOnResponseCode result = PurpleOnResponseCode.Success) : base(
            controlType, gameId, userId, (int) result)
        {
            NeedsUpdate = needsUpdate;
        }

        public GameUpdateCheckResult(GameControlType controlType, string gameId, string userId,
            int result = 0, string resultMsg = null) : base(controlType, gameId, userId, result, resultMsg)
        {
        }

        [JsonProperty("need_update")]
        public bool NeedsUpdate { get; set; }
    }
}
