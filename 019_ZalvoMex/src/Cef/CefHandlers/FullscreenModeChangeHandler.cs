/*
 * A callback type that takes one flag telling whether fullscreen mode is now on.
 */
namespace ZalvoMex.Cef.CefHandlers
{
    public delegate void FullscreenModeChangeHandler(bool fullscreen);
}
