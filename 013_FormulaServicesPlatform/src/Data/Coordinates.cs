/*
 * Holds a latitude and longitude pair, read from JSON as single-precision floats.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
	public class Coordinates
	{
		[JsonProperty("latitude")]
		public float Latitude { get; set; }

		[JsonProperty("longitude")]
		public float Longitude { get; set; }
	}
}
