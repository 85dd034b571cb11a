/*
 * A signed-in user's profile that Json.NET serializes field by field rather than by property, so
 * every private field is stored. The private constructor marked JsonConstructor lets
 * deserialization build an empty object and then fill its fields. The public constructor records a
 * fresh sign-in at the current local time. Identity is the user id alone, and RegisteredGameList
 * never reads as null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Formula.Data;
using Formula.Data.Game;
using Formula.Domain;
using Formula.Services.Platform.Data;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    [JsonObject(MemberSerialization.Fields)]
    public partial class UserInfo : IEquatable<UserInfo>, ISignInInfo
    {
        private const int OneMonthDays = 30;
        private IDictionary<GamePods, bool> _playableGameList;
        private IEnumerable<RegisteredGameInfo> _registeredGameList;
        private DateTime _signInAt;
        private AccountMarketType _accountMarketType;
        private CompanyCode _companyCode;
        private AccountType _innerAccountType;
        private AccountType _accountType;
        [JsonProperty]
        private readonly string _userId;
        private string _email;
        private string _name;
        private string _nickname;
        private string _profileImageUri;
        private NPCenterType _npCenterType;
        private bool _isAdult;
        private DateTime _joinedAt;
        private DateTime _updatedAt;
        private string _country;
        private int _age;
        private int _gameCount;
        private IEnumerable<string> _roles;
        private UserProfileState _profileState;
        private string _profileMessage;
        private string _region;

        [JsonConstructor]
        private UserInfo()
        {
        }

        /// <summary>
        /// A user signed in now.
        /// </summary>
        public UserInfo(string userId, string name, string email, string country)
        {
            _userId = userId;
            _name = name;
            _email = email;
            _country = country;
            // This is local time, not UTC, and it is stored with the other fields when serialized.
            _signInAt = DateTime.Now;
        }

        public string UserId
        {
            get
            {
                return this._userId;
            }
        }

        public string Email
        {
            get
            {
                return this._email;
            }
        }

        /// <summary>
        /// When the user last signed in.
        /// </summary>
        public DateTime SignInAt => _signInAt;

        public string Name
        {
            get
            {
                return this._name;
            }
        }

        /// <summary>
        /// The games registered to this user.
        /// </summary>
        public IEnumerable<RegisteredGameInfo> RegisteredGameList
        {
            // Null, whether never set or set to null, reads as an empty sequence, so callers can
            // enumerate without a null check.
            get => _registeredGameList ?? Array.Empty<RegisteredGameInfo>();
            set => _registeredGameList = value;
        }

        public bool Equals(UserInfo other)
        {
            // An ordinal compare of user ids: two objects with different names or emails but the
            // same id still count as equal.
            return other != null && this._userId == other._userId;
        }
    }
}
