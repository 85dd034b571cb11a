/*
 * Update progress report with an UpdateState and a progress number, serialized as "state" and
 * "progress". The two constructors differ only in whether the result code is a
 * PurpleOnResponseCode or a raw int. Both set the same two values and pass their ids through the
 * base's empty-id check, so a missing game or user id throws.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class GameUpdateResult : GameControlResult
    {
        public GameUpdateResult(GameControlType controlType, string gameId, string userId, UpdateState state,
            int progress = 0, PurpleOnResponseCode result = PurpleOnResponseCode.Success, string resultMsg = null) :
            base(controlType, gameId, userId, result, resultMsg)
        {
            State = state;
            Progress = progress;
        }

        public GameUpdateResult(GameControlType controlType, string gameId, string userId, UpdateState state,
            int progress = 0, int result = 0, string resultMsg = null) : base(controlType, gameId, userId, result,
            resultMsg)
        {
            State = state;
            Progress = progress;
        }

        [JsonProperty("state")]
        public UpdateState State { get; set; }

        [JsonProperty("progress")]
        public int Progress { get; set; }
    }
}
