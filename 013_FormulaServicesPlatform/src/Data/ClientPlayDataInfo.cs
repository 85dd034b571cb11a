/*
 * Holds the host name carried in a play status's play_data.
 */
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
	public sealed class ClientPlayDataInfo
	{
		public string Hostname { get; set; }
	}
}
