/*
 * Login-token answer for one account. The token constructor takes code and message from the base's
 * parameterless constructor and requires both values to be non-null, though empty strings pass.
 * The error constructor takes a code and message, checks only the user id, and leaves Token null.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Agents.PririTro.Models
{
    public class LoginTokenResult : ResultBase<PurpleOnResponseCode>
    {
        public LoginTokenResult(string userId, string token)
        {
            UserId = userId ?? throw new ArgumentNullException(nameof(userId));
            Token = token ?? throw new ArgumentNullException(nameof(token));
        }

        public LoginTokenResult(string userId, PurpleOnResponseCode code, string message = null) : base(
            code, message)
        {
            UserId = userId ?? throw new ArgumentNullException(nameof(userId));
        }

        [JsonProperty("account")]
        public string UserId { get; set; }

        [JsonProperty("login_token")]
        public string Token { get; set; }
    }
}
