/*
 * Observable model for a launcher icon: its kind, size and alignment.
 */
using ReactiveUI;
using PurpleStyles.Controls;
using System.Windows;

namespace ZalvoMex.Models
{
    public class LauncherIconItem : ReactiveObject
    {
        private PackIconLauncherKind _kind;
        private double _height;
        private double _width;
        private HorizontalAlignment _horizontalAlignment;
        private VerticalAlignment _verticalAlignment;
    }
}
