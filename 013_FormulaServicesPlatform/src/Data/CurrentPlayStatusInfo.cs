/*
 * Holds a game account's current play status: app group code, account id, play data and
 * registration time.
 */
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data
{
	public class CurrentPlayStatusInfo
	{
		[JsonProperty("app_group_code")]
		public string AppGroupCode { get; set; }
		[JsonProperty("game_account_id")]
		public string GameAccountId { get; set; }
		/// <summary>
		/// play_data goes through JsonStringValueToClientPlayDataInfoConverter instead of default
		/// object binding.
		/// </summary>
		[JsonProperty("play_data")]
		[JsonConverter(typeof(JsonStringValueToClientPlayDataInfoConverter))]
		public ClientPlayDataInfo PlayData { get; set; }
		[JsonProperty("registered")]
		public DateTime RegisteredTime { get; set; }
	}
}
