/*
 * Holds a game account's alias, creation time and id as returned in JSON.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data
{
	public class GameAccountResult
	{
		[JsonProperty("alias")]
		public string Alias { get; set; }
		[JsonProperty("created")]
		public DateTime Created { get; set; }
		/// <summary>
		/// This attribute applies to GameAccountId despite the blank line.
		/// </summary>
		[JsonProperty("game_account_id")]

		public string GameAccountId { get; set; }
	}
}
