/*
 * A nullable setting that holds the game pods that have game settings.
 */
using System.Collections.Generic;
using Formula.Data.Game;

using Formula.Domain;
using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    public class NullableUserSetting : INullableSetting
    {
        private IEnumerable<GamePods> _gameSettingGamePods;
    }
}
