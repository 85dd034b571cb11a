/*
 * Pairs a game configuration with the time of its last login.
 */
using System;
using Formula.Data.Game;

namespace ZalvoMex.Models
{
    public class GameLastLogin
    {
        private readonly IGameConfig _gameConfig;
        private readonly DateTime _lastLoginTime;
    }
}
