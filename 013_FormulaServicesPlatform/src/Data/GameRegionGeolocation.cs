/*
 * Holds an immutable country entry: code, name, region code and language, all fixed by the
 * constructor.
 */
namespace Formula.Services.Platform.Data
{
	/// <summary>
	/// 게임 지역 정보
	/// </summary>
	public class GameRegionGeolocation
	{
		/// <summary>
		/// No argument is checked, so null values are stored as given.
		/// </summary>
		public GameRegionGeolocation(string countryCode, string countryName, string regionCode, string language)
		{
			CountryCode = countryCode;
			CountryName = countryName;
			RegionCode = regionCode;
			Language = language;
		}

		public string CountryCode { get; }

		public string CountryName { get; }

		public string RegionCode { get; }

		public string Language { get; }
	}
}
