/*
 * Keeps one DimmingController per DimmingArea. Each controller is made the first time its area is
 * asked for and then cached for the life of the service, so every caller asking for the same area
 * gets the same instance.
 */
using System.Collections.Generic;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;

namespace ZalvoMex.Services
{
    public class DimmingNativeService : IDimmingNativeService
    {
        private readonly Dictionary<DimmingArea, DimmingController> _dimmingControllers;

        public DimmingNativeService()
        {
            _dimmingControllers = new Dictionary<DimmingArea, DimmingController>();
        }

        /// <summary>
        /// The area's one controller, made on first ask.
        /// </summary>
        public DimmingController GetController(DimmingArea area)
        {
            // The dictionary serves as its own lock, so two threads asking for a new area at the
            // same moment still create only one controller.
            lock (_dimmingControllers)
            {
                if (!_dimmingControllers.TryGetValue(area, out var controller))
                    _dimmingControllers[area] = controller = new DimmingController();
                return controller;
            }
        }

        public bool GetIsDimmed() => throw new System.NotSupportedException();
    }
}
