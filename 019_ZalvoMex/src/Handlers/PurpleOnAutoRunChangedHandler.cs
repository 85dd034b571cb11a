/*
 * Passes each new auto-run value to the PurpleOn service. The service is taken from its Lazy
 * wrapper on the first Handle call, not when the handler is constructed.
 */
using System;
using Formula.Core.Handlers;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Handlers {
    public class PurpleOnAutoRunChangedHandler : PropertyHandler<bool> {

        #region Private Readonly Fields

        private readonly Lazy<IPurpleOnService> _lazyPurpleOnService;

        #endregion

        #region Private Fields

        /// <summary>
        /// Null until the first Handle call; after that it holds the instance the Lazy returned, so
        /// the wrapper is read only once.
        /// </summary>
        private IPurpleOnService _purpleOnService;

        #endregion

        public PurpleOnAutoRunChangedHandler(Lazy<IPurpleOnService> lazyPurpleOnService) {
            _lazyPurpleOnService = lazyPurpleOnService;
        }

        #region Methods --> Public

        /// <summary>
        /// Tells the PurpleOn agent the new auto-run setting.
        /// </summary>
        public override void Handle(bool newProperty) {
            if (_purpleOnService == null) {
                _purpleOnService = _lazyPurpleOnService.Value;
            }
            _purpleOnService.SendPurpleOnAutoRun(newProperty);
        }

        #endregion
    }
}
