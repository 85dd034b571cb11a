/*
 * A model holding a window's bounds as a Rect and its WindowState.
 */
using System.Windows;

namespace ZalvoMex.Services
{
    public class WindowLayout
    {
        private Rect _size;
        private WindowState _state;
    }
}
