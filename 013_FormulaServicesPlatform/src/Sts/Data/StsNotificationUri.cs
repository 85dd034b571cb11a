/*
 * Holds the notification URI strings as Category/Name pairs under Presence, Channel, Push and
 * Play. The twelve constants share their names with the twelve Notification members of
 * StsMessageType, 300 through 311.
 */
namespace Formula.Services.Platform.Sts.Data
{
    public static class StsNotificationUri
    {
        public const string OnPresenceUserInfo = "Presence/UserInfo";

        public const string OnPresenceNoticeMessage = "Presence/Message";

        public const string OnPresenceUserLogout = "Presence/UserLogout";

        public const string OnChannelInfo = "Channel/ChannelInfo";

        public const string OnUserInfo = "Channel/UserInfo";

        public const string OnTalk = "Channel/Talk";

        public const string OnWhisper = "Channel/Whisper";

        public const string OnInvited = "Channel/Invited";

        public const string OnGeneralWhisper = "Channel/GeneralWhisper";

        public const string OnAnnounce = "Channel/Announce";

        public const string OnPushMessage = "Push/Message";

        /// <summary>
        /// Each path is two letter-only segments, which is the shape the RequestUri pattern in
        /// StsPattern captures.
        /// </summary>
        public const string OnNotifyPlayEnded = "Play/NotifyPlayEnded";
    }
}
