using System.Collections.Generic;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Account store for sub users.
    /// </summary>
    public class SubUserInfoService : UserInfoService, ISubUserInfoService
    {
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Sub accounts cached in memory.
        /// </summary>
        private IList<UserInfo> _multiAccounts;
    }
}
