/*
 * Keeps the launcher's game users in a DynamicData source list and publishes it read-only as
 * GameUsers, so subscribers see each edit as a change set. InitAsync builds one main-user entry
 * per configured game and replaces the whole list. Sub-users are then added, replaced per game, or
 * removed alongside those entries. The members that return Task do their work synchronously and
 * return completed tasks.
 */
using System;
using DynamicData;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using System.Linq;
using System.Threading.Tasks;

namespace ZalvoMex.Models.GameUsers
{
    public partial class GameUserProvider : IDisposable, IGameUserProvider
    {
        private readonly IGameContext _gameContext;
        private readonly ILogHandler _logHandler;
        private bool _disposed;
        private ISourceList<GameUser> _gameUserList;

        public GameUserProvider(IGameContext gameContext, ILogHandler logHandler)
        {
            this._gameContext = gameContext;
            this._logHandler = logHandler;
            this._gameUserList = new SourceList<GameUser>();
            // Made once from the source list, so subscribers to GameUsers keep receiving changes
            // after every later edit.
            this.GameUsers = this._gameUserList.AsObservableList();
        }

        public IObservableList<GameUser> GameUsers { get; }

        /// <summary>
        /// Starts over with one game user of the main user for every game.
        /// </summary>
        public Task InitAsync(MainUser mainUser)
        {
            GameUser[] gameUsers = this._gameContext.GetGameAll()
                .Select(gameConfig => new GameUser(mainUser, gameConfig.GameId))
                .ToArray();
            return this.PopulateAsync(gameUsers);
        }

        public Task PopulateAsync(GameUser[] gameUsers)
        {
            this._gameUserList.Edit(list =>
            {
                // Clear and AddRange run inside one Edit, so subscribers get a single change set
                // and do not see the list empty in between.
                list.Clear();
                list.AddRange(gameUsers);
            });
            return Task.CompletedTask;
        }

        public Task AddSubUsersAsync(params GameUser[] gameUsers)
        {
            this._gameUserList.AddRange(gameUsers);
            return Task.CompletedTask;
        }

        public Task AddOrUpdateAsync(SubUser subUser, string gameId)
        {
            // The new object is built before the lookup, so the added or swapped-in entry starts
            // fresh, without the old entry's character or statuses.
            var gameUser = new GameUser(subUser, gameId);
            // Matches on game id and on Equals of the user. Through this method a sub-user
            // therefore holds at most one entry per game, and Equals falls back to reference
            // equality unless the user type overrides it.
            GameUser existing = this._gameUserList.Items.FirstOrDefault(x => x.GameId == gameId && Equals(x.User, subUser));
            if (existing == null)
            {
                this._gameUserList.Add(gameUser);
            }
            else
            {
                // Replace keeps the entry at its index in the list.
                this._gameUserList.Replace(existing, gameUser);
            }
            this._logHandler?.WriteLog($"[GameUserProvider] {(existing == null ? "Added" : "Updated")} sub user for {gameId}");
            return Task.CompletedTask;
        }

        public void RemoveUsers(SubUser subUser)
        {
            // The matches are copied to an array first, so the source list is not enumerated while
            // it is being changed.
            this._gameUserList.RemoveMany(this._gameUserList.Items.Where(x => Equals(x.User, subUser)).ToArray());
        }

        public void RemoveUsers(params GameUser[] gameUsers)
        {
            this._gameUserList.RemoveMany(gameUsers);
        }

        public void Clear()
        {
            this._gameUserList.Clear();
        }

        public void Dispose()
        {
            if (this._disposed)
            {
                return;
            }
            this._disposed = true;
            this._gameUserList.Dispose();
        }
    }
}
