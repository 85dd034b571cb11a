using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Current user settings, loaded through the app setting service.
    /// </summary>
    public class UserSettingContext : IUserSettingContext
    {  
        private readonly AppSettingService _appSettingService;
        /// <summary>
        /// Guards loading and reading so the setting is not swapped while being read.
        /// </summary>
        private readonly object _lock;
        private UserSetting _currentUserSetting;
    }
}
