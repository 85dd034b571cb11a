/*
 * Groups fixed protocol values: default numeric settings, notification URI paths, regex patterns
 * for parsing request and reply header lines, and the reply-type markers. The patterns are
 * unanchored, so a match can start anywhere in the input.
 */
using System;

namespace Formula.Services.Sts.Data
{
    public static class StsDefaultSetting
    {
        public const int ConnType = 400;
        public const int ProcessId = 28848;
        public const int ProductType = 1000;
        public const int AppIndex = 1;
        public const int Build = 1001;
    }

    public static class StsNotificationUri
    {
        // 예약된 URI는 Termina에서만 사용
        public const string OnPresenceUserInfo = "Presence/UserInfo";
        public const string OnPresenceNoticeMessage = "Presence/Message";
        public const string OnPresenceUserLogout = "Presence/UserLogout";

        // 사용자에게 제공되는 Api, SDK 에서 사용
        public const string OnChannelInfo = "Channel/ChannelInfo";
        public const string OnUserInfo = "Channel/UserInfo";
        public const string OnTalk = "Channel/Talk";
        public const string OnWhisper = "Channel/Whisper";
        public const string OnInvited = "Channel/Invited";
        public const string OnGeneralWhisper = "Channel/GeneralWhisper";
        public const string OnAnnounce = "Channel/Announce";
        public const string OnPushMessage = "Push/Message";
    }

    public static class StsPattern
    {
        /// <summary>
        /// Example: "STS/1.0 200 OK" captures "200" and "OK".
        /// </summary>
        public const string ReplyUri = @"STS/[.0-9]+ ([0-9]+) ([a-zA-Z]+)";
        public const string ReplyLength = @"l:([0-9]+)";
        /// <summary>
        /// Example: "s:12R" captures "12", "R" and an empty third group, while "s:12r3" gives "12",
        /// "r" and "3". The second group matches the StsReplyType markers.
        /// </summary>
        public const string ReplyTransactionId = @"s:([0-9]+)(R|r)([0-9]?)";
        /// <summary>
        /// Example: "POST /Channel/Talk STS/1.0" captures "Channel" and "Talk", the same shape as
        /// the notification URI paths above.
        /// </summary>
        public const string RequestUri = @"POST /([a-zA-Z]+)/([a-zA-Z]+) STS/[.0-9]+";
        public const string RequestLength = @"l:([0-9]+)";
        public const string RequestRansactionId = @"s:([0-9]+)(R|r)([0-9]?)";
    }

    public static class StsReplyType
    {
        public const string Single = "R";
        public const string Mutiple = "r";
    }
}
