/*
 * A Grid used as a popup-styled view. It has its own placement, vertical offset and horizontal
 * offset properties and a flag for using a placement target, and it keeps a content control and a
 * badged quick menu item.
 */
using ZalvoMex.Behaviours;
using ZalvoMex.Models;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// Popup 스타일 View
    /// </summary>
    public class PopupView : Grid
    {
        /// <summary>
        /// False by default, since no default is given.
        /// </summary>
        public static readonly DependencyProperty UsePlacementTargetProperty =
            DependencyProperty.Register("UsePlacementTarget", typeof(bool), typeof(PopupView), new PropertyMetadata());

        /// <summary>
        /// Placement
        /// </summary>
        public new static readonly DependencyProperty PlacementProperty =
            DependencyProperty.Register("Placement", typeof(PlacementMode), typeof(PopupView), new PropertyMetadata());

        /// <summary>
        /// Registered on PopupView itself, with a default of 0.
        /// </summary>
        public new static readonly DependencyProperty VerticalOffsetProperty =
            DependencyProperty.Register("VerticalOffset", typeof(double), typeof(PopupView), new PropertyMetadata());

        /// <summary>
        /// Registered the same way as VerticalOffset, for the horizontal offset; it defaults to 0.
        /// </summary>
        public new static readonly DependencyProperty HorizontalOffsetProperty =
            DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(PopupView), new PropertyMetadata());

        private ContentControl _contentControl;

        private readonly PurpleBadgedMenuItem _quickMenu;
    }
}
