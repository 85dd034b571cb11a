/*
 * Exposes the window state a shell window last had while it was not minimized.
 */
namespace ZalvoMex.Views.Bases
{
    using System.Windows;

    public interface IPurpleShellWindow
    {
        WindowState LastActiveWindowState { get; }
    }
}
