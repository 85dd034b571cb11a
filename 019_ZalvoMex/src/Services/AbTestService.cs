/*
 * An A/B test service built on a free API service, file storage and a log handler.
 */
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Models;
using PurpleStyles;
using System.Net.Http;
using System.Text.Json;
using ForbiddenException = ZalvoMex.Exceptions.ForbiddenException;
using ImmutableArrayConverter = ZalvoMex.Data.Converters.ImmutableArrayConverter;

namespace ZalvoMex.Services
{
    public partial class AbTestService : IAbTestService
    {
        private readonly IFreeApiService _freeApiService;
        private readonly IFileStorageService _fileStorageService;
        private readonly ILogHandler _logHandler;
    }
}
