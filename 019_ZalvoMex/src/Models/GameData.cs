/*
 * A model class holding a list of game pod data entries.
 */
using System.Collections.Generic;
using Formula.Security;

namespace ZalvoMex.Models
{
    public class GameData
    {
        private IList<GamePodData> _gamePods;
    }
}
