/*
 * Chooses the launcher's default navigation menu once, then hands it out on request.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Services.Menu
{
    public interface IDefaultMenuHandler
    {
        void SetDefaultMenu();

        NavigationBarMenu GetDefaultMenu();
    }
}
