/*
 * Reloads menu configuration, optionally for one menu group, and refreshes localised text, my-game
 * menus and stored menu info.
 */
using System.Threading.Tasks;
using Formula.Data.Menu;

namespace ZalvoMex.Services.Menu
{
    public interface IMenuController
    {
         Task ReloadConfigAsync(bool isInitialize = false, MenuGroup? menuGroup = null);

         void UpdateL10N();

         void UpdateMyGameMenus();

         Task LoadMenuStorageInfosAsync();
    }
}
