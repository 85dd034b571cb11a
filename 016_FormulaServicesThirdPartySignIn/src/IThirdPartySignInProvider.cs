using Formula.Services.ThirdPartySignIn.Data;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Services.ThirdPartySignIn
{
    public interface IThirdPartySignInProvider
    {
        string TicketId { get; }

        Task<ThirdPartySignInResult> SignInAsync(CancellationToken cancellationToken);
    }
}
