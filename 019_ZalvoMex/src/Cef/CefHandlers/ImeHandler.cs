/*
 * A static holder of two uint colour fields, one for underline and one for background.
 */
using CefSharp;

namespace ZalvoMex.Cef.CefHandlers
{
    public static class ImeHandler
    {
        public static uint ColorUNDERLINE;
        public static uint ColorBKCOLOR;
    }
}
