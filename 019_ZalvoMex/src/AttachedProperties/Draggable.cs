/*
 * Static class declaring five dependency properties for drag settings (adorner template, dragging
 * cursor, draggable flag, drag height, adorner visibility) and four routed events named dragged,
 * dropped, move up and move down.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.AttachedProperties
{
    public static class Draggable
    {
        public static readonly DependencyProperty DragAdornerTemplateProperty;
        public static readonly DependencyProperty DraggingCursorProperty;
        public static readonly DependencyProperty IsDraggableProperty;
        public static readonly DependencyProperty DragHeightProperty;
        public static readonly DependencyProperty ShowDragAdornerProperty;
        /// <summary>
        /// The routed events are static readonly fields, so each is one identifier for every
        /// element in the process.
        /// </summary>
        public static readonly RoutedEvent DraggedEvent;
        public static readonly RoutedEvent DroppedEvent;
        public static readonly RoutedEvent MoveUpEvent;
        public static readonly RoutedEvent MoveDownEvent;
    }
}
