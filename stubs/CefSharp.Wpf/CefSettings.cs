// Stand-in for CefSharp.Wpf's CefSettings (CefSharp.Wpf package, not served here): the engine's settings the
// WPF program starts the engine with.
namespace CefSharp.Wpf
{
    public class CefSettings : CefSettingsBase
    {
    }
}
