/*
 * A contract that builds an IPurpleOnApiService for a given ApiGate.
 */
using Formula.Services.Platform.Services;

namespace ZalvoMex.Infrastructure
{
    public interface IPurpleOnApiServiceFactory
    {
        IPurpleOnApiService Create(ApiGate apiGate);
    }
}
