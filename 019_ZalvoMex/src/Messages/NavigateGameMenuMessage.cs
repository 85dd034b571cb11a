/*
 * A message that carries a game pod and a menu label id for navigation.
 */
using Formula.Data.Game;

namespace ZalvoMex.Messages
{
    public class NavigateGameMenuMessage
    {
        private readonly GamePods _gamePod;
        private readonly string _menuLabelId;
    }
}
