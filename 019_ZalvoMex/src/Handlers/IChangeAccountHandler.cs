using System.Threading.Tasks;

namespace ZalvoMex.Handlers
{
    public interface IChangeAccountHandler
    {
        /// <summary>
        /// Signs the user out and goes back to the sign-in shell, keeping the saved account.
        /// </summary>
        Task ChangeAccountAsync();
    }
}
