using System.Collections.Generic;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Native dimming service that keeps one controller per dimming area and exposes whether
    /// dimming is active.
    /// </summary>
    public class DimmingNativeService : IDimmingNativeService
    {
        /// <summary>
        /// Keyed by area, so each area maps to at most one controller.
        /// </summary>
        private readonly Dictionary<DimmingArea, DimmingController> _dimmingControllers;
    }
}
