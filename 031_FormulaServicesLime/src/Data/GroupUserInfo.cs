/*
 * Holds one group member's profile and per-user state as a plain data object filled by JSON
 * deserialization, for example from the groupUserInfo property of an event payload. Only
 * DateJoined has its own converter; every other property uses the serializer's default mapping, so
 * incoming JSON names must line up with these property names.
 */
using System;
using Formula.Services.Lime.Data.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class GroupUserInfo
    {
        public string GroupUserId { get; set; }
        public string GameCode { get; set; }
        public string GameUserId { get; set; }
        public string CharacterName { get; set; }
        public string ServerName { get; set; }
        public string ProfileImageUrl { get; set; }
        public string ClassName { get; set; }
        public string GroupUserRole { get; set; }

        /// <summary>
        /// DateJoined is read through UtcDateTimeConverter instead of the serializer's default date
        /// handling.
        /// </summary>
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime DateJoined { get; set; }

        public bool Invitable { get; set; }

        public int InvitedMemberCount { get; set; }

        public bool InChannel { get; set; }

        public bool Blocked { get; set; }

        public bool UserVoiceMuted { get; set; }

        public bool UserMicOffed { get; set; }

        public bool BanMic { get; set; }

        public bool Anonymous { get; set; }

        public string ServerId { get; set; }

        public string CharacterId { get; set; }

        public int UserReadableMinMessageSeq { get; set; }

        public int UserLastReadMessageSeq { get; set; }
    }
}
