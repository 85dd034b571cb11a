using System.Collections.Generic;

namespace Formula.Data.Menu
{
    /// <summary>
    /// The launcher's menu.json: its menu items.
    /// </summary>
    public class MenuConfig
    {
        public IEnumerable<MenuSummaryInfo> Menus { get; set; }
    }
}
