using Newtonsoft.Json;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Contents
{
	/// <summary>
	/// Holds game identifiers as received; null when the key is missing.
	/// </summary>
	public class PurpleOnMenuConfig
    {
		/// <summary>
		/// PurpleOn 특별혜택 제공 게임
		/// </summary>
		public IEnumerable<string> SupportPurpleOnGames { get; set; }
    }
}
