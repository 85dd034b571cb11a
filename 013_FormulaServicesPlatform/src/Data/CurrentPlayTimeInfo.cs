/*
 * Holds the elapsed play time, read from elapsed_sec as a 64-bit count.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
	public sealed class CurrentPlayTimeInfo
	{
		[JsonProperty("elapsed_sec")]
		public long Elapsed { get; set; }
	}
}
