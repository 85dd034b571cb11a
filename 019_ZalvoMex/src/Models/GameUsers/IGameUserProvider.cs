/*
 * The contract for the game-user list: a live observable list, plus operations to rebuild it for a
 * main user, to append or add-or-replace sub-users per game, to remove users and to clear.
 */
using DynamicData;
using ZalvoMex.Services.SignIn;
using System.Threading.Tasks;

namespace ZalvoMex.Models.GameUsers
{
    public interface IGameUserProvider
    {
        IObservableList<GameUser> GameUsers { get; }

        Task InitAsync(MainUser mainUser);

        Task PopulateAsync(GameUser[] gameUsers);

        Task AddSubUsersAsync(params GameUser[] gameUsers);

        Task AddOrUpdateAsync(SubUser subUser, string gameId);

        void RemoveUsers(SubUser subUser);

        void RemoveUsers(params GameUser[] gameUsers);

        void Clear();
    }
}
