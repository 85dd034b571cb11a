/*
 * Sends a notification for a game and user, with text-to-speech turned on or off. The action
 * completes with true when any notification response arrives.
 */
using Formula.Agents.Managers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.Notification;
using PurpleAgentRemote.protocol.Notification.Response;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentNotificationRequest : LanleDorAgentBooleanResultActionBase
    {
        readonly string _gameId;
        readonly string _message;
        readonly string _userGuid;
        readonly bool _useTts;

        public LanleDorAgentNotificationRequest(string gameId, string userGuid, string message, bool useTts)
        {
            _gameId = gameId;
            _userGuid = userGuid;
            _message = message;
            _useTts = useTts;
        }

        protected override void InvokeCore(Remote remote)
        {
            if(remote == null)
            {
                throw new System.ArgumentNullException("remote");
            }

            // The TTS flag becomes the text "on" or "off"; the fourth and sixth arguments are
            // passed as empty strings.
            var e = new Request(_gameId, _userGuid, _message, string.Empty, _useTts ? "on" : "off", string.Empty);
            remote.Request(e);
        }

        public override void OnNotificationResponse(NotificationEventArgs res)
        {
            // The response content is not examined; receiving it is enough to complete with true.
            TrySetResult(true);
        }
    }
}
