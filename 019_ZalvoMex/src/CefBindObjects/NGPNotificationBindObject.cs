/*
 * A bind object that declares the public name ngpNotificationBindObject.
 */
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.CefBindObjects
{
    public class NGPNotificationBindObject : BindObjectBase
    {
        public const string Name = "ngpNotificationBindObject";
    }
}
