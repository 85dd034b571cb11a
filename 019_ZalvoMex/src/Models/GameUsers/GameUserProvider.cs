using System;
using DynamicData;
using Formula.Extensions.Collection;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Models.GameUsers
{
    public partial class GameUserProvider : IDisposable, IGameUserProvider
    {
        /// <summary>
        /// Holds game users in a source list that observers read as a live list.
        /// </summary>
        private readonly IGameContext _gameContext;
        private readonly ILogHandler _logHandler;
        private bool _disposed;
        private ISourceList<GameUser> _gameUserList;
    }
}
