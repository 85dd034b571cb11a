using System.Collections.Generic;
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
        void UpdatePurpleHomeSubMenuItem(PurpleHomeMenuItem purpleHomeMenuItem, IEnumerable<HomeSubMenuInfo> subMenuInfos);
    }
}
