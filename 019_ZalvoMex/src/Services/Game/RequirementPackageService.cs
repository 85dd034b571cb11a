using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Exceptions;
using ZalvoMex.Helpers;
using ZalvoMex.Services.Dialog;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// Installs required packages, with RequirePackageRetryCount extra attempts after a failure.
    /// </summary>
    public class RequirementPackageService : IRequirementPackageService
    {
        private const int RequirePackageRetryCount = 1;

        private readonly IDialogMessageService _dialogMessageService;

        private readonly IFileStorageService _fileStorageService;

        private readonly IRequirementDownloadService _requirementDownloadService;

        private readonly ILogHandler _logHandler;
    }
}
