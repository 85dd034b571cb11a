using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 로거
    /// </summary>
    public class SelfUpdateLogger : ISelfUpdateLogger
    {
        /// <summary>
        /// Every logging call is passed on to this handler.
        /// </summary>
        private readonly ILogHandler _logHandler;
    }
}
