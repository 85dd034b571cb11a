using Formula.Core;
using Formula.Domain.Resources;
using Formula.Services.Log;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Models.Sign;
using ZalvoMex.Services;
using ZalvoMex.Services.Auth;
using Splat;
using System.Windows;

namespace ZalvoMex
{
    public class UnhandledExceptionHandler
    {
        private const string FatalErrorLogFileName = "Launcher.Fatal.logx";
        /// <summary>
        /// Static, so the flag is shared by every handler instance rather than kept per instance.
        /// </summary>
        private static bool _isShowErrorDialog;
        private readonly ILogHandler _logHandler;
    }
}
