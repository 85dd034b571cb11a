/*
 * Static class declaring three switches (item click, item selectable, the controller itself), an
 * ItemClick routed event, and one stored DependencyObject.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.AttachedProperties
{
    public static class SelectionController
    {
        /// <summary>
        /// Static: one object is held for the whole process, not one per control.
        /// </summary>
        private static DependencyObject _mouseDownObject;
        public static readonly DependencyProperty UseItemClickProperty;
        public static readonly DependencyProperty UseItemSelectableProperty;
        public static readonly DependencyProperty UseSelectionControllerProperty;
        public static readonly RoutedEvent ItemClickEvent;
    }
}
