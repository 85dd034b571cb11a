using Formula.Core.Handlers;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Handlers {
    /// <summary>
    /// Forwards changes to the boolean alarm setting through the talk sender.
    /// </summary>
    public class UseAlarmChangedHandler : PropertyHandler<bool> {

        #region Private Readonly Fields

        private readonly IPurpleTalkSender _purpleTalkSender;

        #endregion

        public UseAlarmChangedHandler(IPurpleTalkSender purpleTalkSender) {
            _purpleTalkSender = purpleTalkSender;
        }

        #region Methods --> Public

        public override void Handle(bool newProperty) {
            _purpleTalkSender.SetPushNotifyState(newProperty);
        }

        #endregion
    }
}
