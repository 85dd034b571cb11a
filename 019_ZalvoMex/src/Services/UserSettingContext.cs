/*
 * Holds the current user's setting, read from the app setting service under a per-user key; one
 * lock guards every load, clear and read.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public class UserSettingContext : IUserSettingContext
    {  
        private readonly AppSettingService _appSettingService;
        private readonly object _lock;
        private UserSetting _currentUserSetting;

        public UserSettingContext(AppSettingService appSettingService)
        {
            _appSettingService = appSettingService;
            _lock = new object();
        }

        public void Clear()
        {
            lock (_lock)
            {
                _currentUserSetting = null;
            }
        }

        /// <summary>
        /// Each user's setting is kept under its own key.
        /// </summary>
        public void LoadSetting(string userId)
        {
            lock (_lock)
            {
                // The key joins the type name and the user id, e.g. user id abc reads
                // UserSetting_abc.
                _currentUserSetting = _appSettingService.GetSetting<UserSetting>($"{nameof(UserSetting)}_{userId}");
            }
        }

        public UserSetting GetCurrentUserSetting()
        {
            lock (_lock)
            {
                // Null after Clear or before any load.
                return _currentUserSetting;
            }
        }
    }
}
