/*
 * Copies a game user's character from the agent into the user. The instance overload parses the
 * JSON the agent returned and, when that yields data, hands it to the data overload, which builds
 * a fresh GameUserCharacter from it.
 */
using System;
using Newtonsoft.Json;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Formula.Services.Platform.Data.Character;
using ZalvoMex.Models.GameUsers;
using PurpleAgentRemote;
using System.Runtime.InteropServices.ComTypes;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 특성 핸들러
    /// </summary>
    public class GameUserCharacterHandler : IGameUserCharacterHandler
    {
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        public GameUserCharacterHandler(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        /// <summary>
        /// The agent's reply carries the character as JSON in Return; a reply without one leaves
        /// the user as it is.
        /// </summary>
        public void SetGameUserCharacter(GameUser gameUser, InstanceInfo instanceInfo)
        {
            GameCharacterData gameCharacterData = null;
            try
            {
                // A null instance or an empty Return yields no data, so the user is left
                // unchanged.
                gameCharacterData = string.IsNullOrEmpty(instanceInfo?.Return) ? null : JsonConvert.DeserializeObject<GameCharacterData>(instanceInfo.Return);
            }
            catch (JsonException e)
            {
                // Reaching this catch means Return was non-empty, so instanceInfo is not null
                // here; the user is left unchanged.
                _logHandler.WriteException(e, $"[{nameof(SetGameUserCharacter)}] {instanceInfo.GameId}");
            }

            // Only parsed data goes on, so this overload never clears a character; the JSON
            // literal null also ends here.
            if (gameCharacterData != null)
            {
                SetGameUserCharacter(gameUser, gameCharacterData);
            }
        }

        /// <summary>
        /// Null data clears the user's character.
        /// </summary>
        public void SetGameUserCharacter(GameUser gameUser, GameCharacterData gameCharacterData)
        {
            // The whole character object is replaced each time; without LoginAt the update time is
            // this machine's local now.
            gameUser.GameUserCharacter = gameCharacterData == null ? null : new GameUserCharacter
            {
                CharacterId = gameCharacterData.CharacterId,
                CharacterName = gameCharacterData.CharacterName,
                ClassId = gameCharacterData.ClassId,
                ServerId = gameCharacterData.ServerId,
                ServerName = gameCharacterData.ServerName,
                UpdatedAt = gameCharacterData.LoginAt ?? DateTime.Now
            };
        }
    }
}
