using System.Windows;

namespace ZalvoMex.AttachedProperties
{
    /// <summary>
    /// Handles Draggable.DraggedEvent.
    /// </summary>
    public delegate void DraggedEventHandler(object sender, RoutedEventArgs e);
}
