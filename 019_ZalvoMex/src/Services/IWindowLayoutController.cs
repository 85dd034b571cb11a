/*
 * Loads and saves a window layout and gives a default layout rectangle.
 */
using System.Windows;

namespace ZalvoMex.Services
{
    public interface IWindowLayoutController
    {
        WindowLayout Load();
        void Save(WindowLayout windowLayout);
        Rect GetDefaultLayout();
    }
}
