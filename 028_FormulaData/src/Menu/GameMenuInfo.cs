using System.Collections.Generic;
using Formula.Data.Game;

namespace Formula.Data.Menu
{
    /// <summary>
    /// Details of a game's menu item: its pod and home sub-menus.
    /// </summary>
    public class GameMenuInfo : MenuDetailInfo
    {
        public GamePods GamePod { get; set; }

        public IEnumerable<HomeSubMenuInfo> SubMenuInfos { get; set; }

        public MenuViewType MenuViewType { get; set; }

        public bool IsSelectable { get; set; }
    }
}
