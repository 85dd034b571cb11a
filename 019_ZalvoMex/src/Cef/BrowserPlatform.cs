/*
 * Names the two UI stacks a browser can be hosted on: Windows Forms or WPF.
 */
namespace ZalvoMex.Cef
{
    public enum BrowserPlatform
    {
        Winform,
        Wpf
    }
}
