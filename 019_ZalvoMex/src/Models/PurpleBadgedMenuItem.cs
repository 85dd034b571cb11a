/*
 * A menu item that adds a popup menu model and a shared popup content style.
 */
using ReactiveUI;
using System.Reactive;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZalvoMex.Models
{
    public class PurpleBadgedMenuItem : PurpleMenuItem
    {
        private PurplePopupMenuModel _popupMenu;

        private Style _sharedPopupMenuContentStyle;
    }
}
