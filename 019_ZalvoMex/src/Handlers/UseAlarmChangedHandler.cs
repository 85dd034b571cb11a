using System;
using Formula.Core.Handlers;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Handlers {
    /// <summary>
    /// Forwards changes to the boolean alarm setting through the talk sender.
    /// </summary>
    public class UseAlarmChangedHandler : PropertyHandler<bool> {

        #region Private Readonly Fields

        /// <summary>
        /// Lazy, as the remote-play handler's service is: the sender (and the agent behind it) is
        /// made on the first change, not with the settings.
        /// </summary>
        private readonly Lazy<IPurpleTalkSender> _purpleTalkSender;

        #endregion

        public UseAlarmChangedHandler(Lazy<IPurpleTalkSender> purpleTalkSender) {
            _purpleTalkSender = purpleTalkSender;
        }

        #region Methods --> Public

        public override void Handle(bool newProperty) {
            _purpleTalkSender.Value.SetPushNotifyState(newProperty);
        }

        #endregion
    }
}
