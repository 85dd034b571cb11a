/*
 * Holds a window's bounds and WindowState together; both can be changed after construction.
 */
using System.Windows;

namespace ZalvoMex.Services
{
    public class WindowLayout
    {
        public WindowLayout(Rect layout, WindowState windowState)
        {
            Layout = layout;
            WindowState = windowState;
        }

        public Rect Layout { get; set; }
        public WindowState WindowState { get; set; }
    }
}
