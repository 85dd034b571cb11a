using System.Collections.Generic;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Account store for main users.
    /// </summary>
    public class MainUserInfoService : UserInfoService, IMainUserInfoService
    {
        /// <summary>
        /// Set once at construction and never changed, so the cap is fixed for the life of the
        /// service.
        /// </summary>
        private readonly int _maxUserCount;
        /// <summary>
        /// Cached in memory.
        /// </summary>
        private IList<UserInfo> _allUserInfo;
    }
}
