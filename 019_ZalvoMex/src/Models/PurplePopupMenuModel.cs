/*
 * Observable model for a popup menu's open state and content style.
 */
using ReactiveUI;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZalvoMex.Models
{
    public class PurplePopupMenuModel : ReactiveObject
    {
        private bool _isOpen;
        private Style _contentStyle;
    }
}
