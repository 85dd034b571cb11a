/*
 * Holds a geolocation lookup reply (country, city, coordinates, address and region), with a
 * service region derived from the country.
 */
using Newtonsoft.Json;
using Formula.Data.Models;

namespace Formula.Services.Platform.Data
{
	public class GeolocationResponse
	{
		/// <summary>
		/// A single shared instance with every property unset.
		/// </summary>
		public static readonly GeolocationResponse Default = new GeolocationResponse();

		[JsonProperty("geolocation")]
		public string Geolocation { get; set; }

		[JsonProperty("country")]
		public string Country { get; set; }

		[JsonProperty("city")]
		public string City { get; set; }

		[JsonProperty("coordinates")]
		public Coordinates Coordinates { get; set; }

		[JsonProperty("net_address")]
		public string NetAddress { get; set; }

		[JsonProperty("region")]
		public string RegionId { get; set; }

		[JsonProperty("region_name")]
		public string RegionName { get; set; }

		/// <summary>
		/// Recomputed on each read; a null or empty Country gives -1 cast to ServiceRegionType.
		/// </summary>
		public ServiceRegionType ServiceRegionType => EnumExtension.GetValueFromCountryCode(Country);
	}
}
