/*
 * Implements the API service factory contract around a stored PurpleOnContext.
 */
using Formula.Services.Platform.Services;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Infrastructure
{
    public class PurpleOnApiServiceFactory : IPurpleOnApiServiceFactory
    {
        private readonly PurpleOnContext _purpleOnContext;
    }
}
