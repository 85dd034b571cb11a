using Anonymous;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Data.Converters;
using ZalvoMex.Models;
using ZalvoMex.Options;
using ZalvoMex.Services.GameUpdatePopup;
using ZalvoMex.Services.GameUpdatePopup.Creator;
using ZalvoMex.Services.SignIn.UserSettings;
using PurpleStyles;
using System.Net.Http;
using System.Text.Json;
using ForbiddenException = ZalvoMex.Exceptions.ForbiddenException;
using ImmutableArrayConverter = ZalvoMex.Data.Converters.ImmutableArrayConverter;

namespace ZalvoMex.Services
{
    public partial class AbTestService : IAbTestService
    {
        /// <summary>
        /// Loads A/B test data from the free API, with file storage.
        /// </summary>
        private readonly IFreeApiService _freeApiService;
        private readonly IFileStorageService _fileStorageService;
        private readonly ILogHandler _logHandler;
    }
}
