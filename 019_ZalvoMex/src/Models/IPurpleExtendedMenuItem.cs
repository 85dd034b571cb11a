/*
 * A contract for a menu item that exposes sub-menus and a settable selected index.
 */
using System.Collections.Generic;

namespace ZalvoMex.Models
{
    public interface IPurpleExtendedMenuItem
    {
        IEnumerable<PurpleHomeSubMenuItem> SubMenus { get; }

        int SubMenuSelectedIndex { get; set; }
    }
}
