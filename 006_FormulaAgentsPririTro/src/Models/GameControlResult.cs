/*
 * Result of a game command whose code is kept as an int, so callers can report either a cast
 * PurpleOnResponseCode or a raw numeric code. The two full constructors pass their values through
 * Init, which validates the game and user ids before storing them with the command type.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class GameControlResult : ResultBase<int>
    {
        /// <summary>
        /// Sets only the code and message; ControlType, GameId and UserId stay at their defaults.
        /// </summary>
        public GameControlResult(PurpleOnResponseCode
            code = PurpleOnResponseCode.Success, string message = null) : base((int) code, message)
        {
        }

        public GameControlResult(GameControlType controlType, string gameId, string userId,
            PurpleOnResponseCode code, string resultMsg = null) : base((int) code, resultMsg)
        {
            Init(controlType, gameId, userId);
        }

        public GameControlResult(GameControlType controlType, string gameId, string userId,
            int code, string resultMsg = null) : base(code, resultMsg)
        {
            Init(controlType, gameId, userId);
        }

        [JsonProperty("cmd")]
        public GameControlType ControlType { get; set; }

        [JsonProperty("account")]
        public string UserId { get; set; }

        [JsonProperty("game_id")]
        public string GameId { get; private set; }

        private void Init(GameControlType controlType, string gameId, string userId)
        {
            // Null and empty ids both throw ArgumentNullException.
            if (string.IsNullOrEmpty(gameId))
            {
                throw new ArgumentNullException(nameof(gameId));
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException(nameof(userId));
            }

            ControlType = controlType;
            GameId = gameId;
            UserId = userId;
        }
    }
}
