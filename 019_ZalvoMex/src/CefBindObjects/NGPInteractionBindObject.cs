/*
 * A bind object named ngpInteractionBindObject that keeps a dimming native service.
 */
using ZalvoMex.Services;
using System.Windows;
using ILogHandler = Formula.Services.Log.Handlers.ILogHandler;

namespace ZalvoMex.CefBindObjects
{
    public class NGPInteractionBindObject : BindObjectBase
    {
        public const string Name = "ngpInteractionBindObject";
        private IDimmingNativeService _dimmingNativeService;
    }
}
