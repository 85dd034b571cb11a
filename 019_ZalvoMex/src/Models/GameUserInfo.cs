/*
 * A game account's publisher, user name, email and birthday. The private fields are serialized
 * directly.
 */
using System;
using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    [JsonObject(MemberSerialization.Fields)]
    public class GameUserInfo : IEquatable<GameUserInfo>
    {
        private string _publisher;
        private string _userName;
        private string _email;
        private DateTime _birthday;

        /// <summary>
        /// One game account per publisher and user name.
        /// </summary>
        public bool Equals(GameUserInfo other)
        {
            // Email and birthday are ignored. Names are compared ordinally, so accounts whose
            // names differ only in case are not equal.
            return other != null && _publisher == other._publisher && _userName == other._userName;
        }
    }
}
