using Formula.Data.Menu;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Menu
{
    /// <summary>
    /// Reads and writes menu state through file storage.
    /// </summary>
    public class MenuStorageService : IMenuStorageService
    {
        private readonly IFileStorageService _fileStorageService;
        private readonly ILogHandler _logHandler;
    }
}
