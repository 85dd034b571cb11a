/*
 * Lets a view receive a forwarded mouse press and report whether it handled the press.
 */
namespace ZalvoMex.Views.Interfaces
{
    using System.Windows.Input;

    public interface IViewMouseEvent
    {
        bool HandleMouseDownEvent(MouseButtonEventArgs args);
    }
}
