/*
 * Implements IFreeApiService and keeps two read-only dependencies for the life of the instance: a
 * gate factory and a map logger factory.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Web;
using Formula.Core;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Platform.Sts.Data;
using ZalvoMex.Infrastructure;

namespace ZalvoMex.Services
{
    public class FreeApiService : IFreeApiService
    {
        private readonly IGateFactory _gateFactory;
        private readonly IMapLoggerFactory _mapLoggerFactory;
    }
}
