/*
 * Result type returned by IMyGameService.GetLastPlayGameConfigsAsync.
 */
using System.Collections.Generic;
using Formula.Data.Game;

namespace ZalvoMex.Services.Game
{
    public class MyGameServiceResult
    {
        private IEnumerable<IGameConfig> _lastPresenceGameConfigs;

        private bool _useLastGameCharacterData;
    }
}
