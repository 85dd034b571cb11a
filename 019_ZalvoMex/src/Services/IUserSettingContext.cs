/*
 * Holds the current user's setting; UserContext loads it when a user signs in and clears it when
 * none is signed in.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public interface IUserSettingContext
    {
        void Clear();
        void LoadSetting(string userId);
        UserSetting GetCurrentUserSetting();
    }
}
