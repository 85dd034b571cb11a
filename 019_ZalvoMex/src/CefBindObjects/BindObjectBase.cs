/*
 * A base for browser-bound objects that holds one log handler.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.CefBindObjects
{
    public class BindObjectBase
    {
        private readonly ILogHandler _logHandler;
    }
}
