using Formula.Infrastructure.Logging;
using Formula.Services.Log.Handlers;
using Formula.Storage;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Stores user info in file storage.
    /// </summary>
    public class UserInfoRepository : IUserInfoRepository
    {
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// File storage for user data.
        /// </summary>
        private readonly IFileStorageService _storageService;
    }
}
