using System.Collections.Generic;
using Formula.Data.Game;
using Formula.Data.Menu;
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Provides default menus for each group and home sub-menus.
    /// </summary>
    public interface IMenuProvider
    {
        void Clear();
        IEnumerable<PurpleMenuItem> GetDefaultMenus(MenuGroup menuGroup);
        /// <summary>
        /// Makes the default menus again from the menu config and the user's games.
        /// </summary>
        void UpdateMenuConfig(MenuConfig menuConfig, IEnumerable<IGameConfig> gameConfigs);
        void UpdatePurpleHomeSubMenuItem(PurpleHomeMenuItem purpleHomeMenuItem, IEnumerable<HomeSubMenuInfo> subMenuInfos);
    }
}
