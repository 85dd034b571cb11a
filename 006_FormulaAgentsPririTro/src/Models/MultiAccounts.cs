/*
 * Groups the accounts available for multi-play under one game and its app id. Both ids must be
 * non-empty, and null or empty throws ArgumentNullException. A null account list is replaced by an
 * empty list, so Accounts is never null after construction, but the list passed in is stored as
 * given rather than copied.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Formula.Agents.PririTro.Models
{
    public class MultiAccounts
    {
        public MultiAccounts(string gameId, string gameAppId, IList<AccountInfo> accounts)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                throw new ArgumentNullException(nameof(gameId));
            }

            if (string.IsNullOrEmpty(gameAppId))
            {
                throw new ArgumentNullException(nameof(gameAppId));
            }

            GameId = gameId;
            GameAppId = gameAppId;
            Accounts = accounts ?? new List<AccountInfo>();
        }

        [JsonProperty("game_id")]
        public string GameId { get; }

        [JsonProperty("game_app_id")]
        public string GameAppId { get; }

        [JsonProperty("multi_play_accounts")]
        public IList<AccountInfo> Accounts { get; }
    }
}
