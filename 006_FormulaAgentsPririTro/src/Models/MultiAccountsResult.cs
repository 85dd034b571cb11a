/*
 * Response listing multi-play accounts per game, together with the device id and client version.
 * The code-only constructor is meant for failures and leaves all three values null. The data
 * constructor takes the base's default code and message and rejects any null argument, though an
 * empty list or empty strings are accepted.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Formula.Agents.PririTro.Models
{
    public class MultiAccountsResult : ResultBase<PurpleOnResponseCode>
    {
        public MultiAccountsResult(PurpleOnResponseCode code, string message = null) : base(code, message)
        {
        }

        public MultiAccountsResult(string deviceId, string clientVersion, IList<MultiAccounts> multiAccounts)
        {
            DeviceId = deviceId ?? throw new ArgumentNullException(nameof(deviceId));
            ClientVersion = clientVersion ?? throw new ArgumentNullException(nameof(clientVersion));
            MultiAccounts = multiAccounts ?? throw new ArgumentNullException(nameof(multiAccounts));
        }

        [JsonProperty("games")]
        public IList<MultiAccounts> MultiAccounts { get; }

        [JsonProperty("client_version")]
        public string ClientVersion { get; }

        [JsonProperty("device_id")]
        public string DeviceId { get; }
    }
}
