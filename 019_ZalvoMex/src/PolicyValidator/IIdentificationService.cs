/*
 * Identity checks for a game user, plus a recheck of the unplayable game time.
 */
using System.Threading.Tasks;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.PolicyValidator
{
    public interface IIdentificationService
    {
        Task IdentifyAsync(GameUser gameUser);

        Task RevalidateUnplayableGameTimeAsync();
    }
}
