/*
 * Hands out a DimmingController per DimmingArea and reports a dimmed flag.
 */
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;

namespace ZalvoMex.Services
{
    public interface IDimmingNativeService
    {
        DimmingController GetController(DimmingArea area);

        bool GetIsDimmed();
    }
}
