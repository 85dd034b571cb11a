/*
 * A reactive record of a game user in play: presence id, start time, the game user, game id and a
 * playing flag.
 */
using Formula.Data.Game;
using ReactiveUI;
using System;

namespace ZalvoMex.Models.GameUsers
{
    public class PlayingGameUser : ReactiveObject
    {
        private string _presenceId;
        private readonly DateTime _startedAt;
        private readonly GameUser _gameUser;
        private readonly string _gameId;
        private bool _isPlaying;
    }
}
