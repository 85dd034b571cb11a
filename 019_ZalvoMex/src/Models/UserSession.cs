/*
 * An immutable session record of user id, session id and creation time, serialized through its
 * private fields. The JsonConstructor lets Json.NET rebuild a session with its stored creation
 * time instead of a new one.
 */
using System;
using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    [JsonObject(MemberSerialization.Fields)]
    public class UserSession
    {
        private string _userId;
        private string _sessionId;
        private DateTime _createdAt;

        [JsonConstructor]
        private UserSession()
        {
        }

        /// <summary>
        /// A session taken now.
        /// </summary>
        public UserSession(string userId, string sessionId)
        {
            _userId = userId;
            _sessionId = sessionId;
            // This is local time, not UTC; a deserialized session keeps the value stored at
            // creation.
            _createdAt = DateTime.Now;
        }

        public string UserId
        {
            get
            {
                return this._userId;
            }
        }

        public string SessionId
        {
            get
            {
                return this._sessionId;
            }
        }

        public DateTime CreatedAt
        {
            get
            {
                return this._createdAt;
            }
        }
    }
}
