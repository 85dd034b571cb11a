/*
 * Builds game launch arguments without awaiting anything. It returns a completed task wrapping a
 * null first argument, the user info of the given game user (null when the user or its User is
 * null), the auth token and the game's install path. A null game throws at once.
 */
using System;
using System.Threading.Tasks;
using Formula.Core;
using Formula.Data.Extensions;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Services
{
    public class GameArgumentsFactory : IGameArgumentsFactory
    {
        private const string NpAuthProviderCode = "np";

        /// <summary>
        /// The game's folder, its user and the user's token.
        /// </summary>
        public Task<GameArgumentsInfo> CreateAsync(GameUser gameUser, Formula.Data.Models.Game game, string authToken, int updatedLevel) =>
            Task.FromResult(new GameArgumentsInfo(null, gameUser?.User?.Info, authToken, game.InstallPath));
    }
}
