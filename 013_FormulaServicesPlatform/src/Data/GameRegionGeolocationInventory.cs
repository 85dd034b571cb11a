/*
 * Provides a lazily built, process-wide table of country entries keyed by two-letter code. Lookup
 * creates the single instance under a lock with a double check, Initialize fills its dictionary,
 * and Get reads from it. The dictionary is written only during that first build and is only read
 * afterwards. An unknown code falls back to an existing entry instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formula.Services.Platform.Data
{
	/// <summary>
	/// 게임 지역 Geolocation을 제공함
	/// </summary>
	public class GameRegionGeolocationInventory
	{
		/// <summary>
		/// Marked volatile so a thread reading outside the lock sees either null or a fully
		/// published instance.
		/// </summary>
		private static volatile GameRegionGeolocationInventory _instance;

		/// <summary>
		/// Lock object that guards the one-time build.
		/// </summary>
		private static readonly object _syncObj = new object();

		/// <summary>
		/// Keyed by the exact code string using the default case-sensitive comparer.
		/// </summary>
		private readonly IDictionary<string, GameRegionGeolocation> _repository =
			new Dictionary<string, GameRegionGeolocation>();

		/// <summary>
		/// Private so that Lookup is the only way to obtain an instance.
		/// </summary>
		private GameRegionGeolocationInventory()
		{
		}

		public static GameRegionGeolocationInventory Lookup
		{
			get
			{
				// Fast path: after the first build, no lock is taken.
				if (_instance == null)
				{
					lock (_syncObj)
					{
						// Checked again inside the lock because another thread may have built the
						// instance while this one waited.
						if (_instance == null)
						{
							// The table is filled before _instance is set, so no thread
							// sees _instance before the fill ends.
							var inventory = new GameRegionGeolocationInventory();
							Initialize(inventory);
							_instance = inventory;
						}
					}
				}

				return _instance;
			}
		}

		/// <summary>
		/// 지역별 CountryCode
		/// </summary>
		/// <param name="inventory"></param>
		private static void Initialize(GameRegionGeolocationInventory inventory)
		{
			//NA
			inventory._repository.Add("US", new GameRegionGeolocation("US", "US", "NA", "English"));
			// Add throws on a repeated key. That exception would escape the first Lookup with
			// _instance still null, the partly filled table would be dropped, and the next call
			// would try the build again.
			inventory._repository.Add("CA", new GameRegionGeolocation("CA", "Canada", "NA", "English"));
			inventory._repository.Add("MX", new GameRegionGeolocation("MX", "Mexico", "NA", "Spanish"));
			//SA
			inventory._repository.Add("CL", new GameRegionGeolocation("CL", "Chile", "NA", "Spanish"));
			inventory._repository.Add("AR", new GameRegionGeolocation("AR", "Argentina", "NA", "Spanish"));
			inventory._repository.Add("VE", new GameRegionGeolocation("VE", "Venezuela", "NA", "Spanish"));
			inventory._repository.Add("CO", new GameRegionGeolocation("CO", "Colombia", "NA", "Spanish"));
			inventory._repository.Add("PE", new GameRegionGeolocation("PE", "Peru", "NA", "Spanish"));
			inventory._repository.Add("UY", new GameRegionGeolocation("UY", "Uruguay", "NA", "Spanish"));
			inventory._repository.Add("EC", new GameRegionGeolocation("EC", "Ecuador", "NA", "Spanish"));
			inventory._repository.Add("BO", new GameRegionGeolocation("BO", "Bolivia", "NA", "Spanish"));
			inventory._repository.Add("PY", new GameRegionGeolocation("PY", "Paraguay", "NA", "Spanish"));
			inventory._repository.Add("BR", new GameRegionGeolocation("BR", "Brazil", "NA", "BR Portuguese"));

			//EU
			inventory._repository.Add("ES", new GameRegionGeolocation("ES", "Spain", "EU", "Spanish"));
			inventory._repository.Add("PT", new GameRegionGeolocation("PT", "Portugal", "EU", "BR Portuguese"));
			inventory._repository.Add("PL", new GameRegionGeolocation("PL", "Poland", "EU", "Polish"));
			inventory._repository.Add("TR", new GameRegionGeolocation("TR", "Turkiye", "EU", "Turkish"));
			inventory._repository.Add("IT", new GameRegionGeolocation("IT", "Italy", "EU", "Italian"));
			inventory._repository.Add("UK", new GameRegionGeolocation("UK", "United Kingdom", "EU", "UK English"));
			inventory._repository.Add("IE", new GameRegionGeolocation("IE", "Ireland", "EU", "UK English"));
			inventory._repository.Add("DE", new GameRegionGeolocation("DE", "Germany", "EU", "German"));
			inventory._repository.Add("FR", new GameRegionGeolocation("FR", "France", "EU", "French"));
			inventory._repository.Add("BE", new GameRegionGeolocation("BE", "Belgium", "EU", "French"));
			inventory._repository.Add("CZ", new GameRegionGeolocation("CZ", "Czech Republic", "EU", "UK English"));
			inventory._repository.Add("DK", new GameRegionGeolocation("DK", "Denmark", "EU", "UK English"));
			inventory._repository.Add("EE", new GameRegionGeolocation("EE", "Estonia", "EU", "UK English"));
			inventory._repository.Add("GR", new GameRegionGeolocation("GR", "Greece", "EU", "UK English"));
			inventory._repository.Add("HR", new GameRegionGeolocation("HR", "Croatia", "EU", "UK English"));
			inventory._repository.Add("CY", new GameRegionGeolocation("CY", "Cyprus", "EU", "UK English"));
			inventory._repository.Add("LV", new GameRegionGeolocation("LV", "Latvia", "EU", "UK English"));
			inventory._repository.Add("LT", new GameRegionGeolocation("LT", "Lithuania", "EU", "UK English"));
			inventory._repository.Add("LU", new GameRegionGeolocation("LU", "Luxembourg", "EU", "UK English"));
			inventory._repository.Add("HU", new GameRegionGeolocation("HU", "Hungary", "EU", "UK English"));
			inventory._repository.Add("MT", new GameRegionGeolocation("MT", "Malta", "EU", "UK English"));
			inventory._repository.Add("NL", new GameRegionGeolocation("NL", "Netherlands", "EU", "UK English"));
			inventory._repository.Add("AT", new GameRegionGeolocation("AT", "Austria", "EU", "German"));
			inventory._repository.Add("RO", new GameRegionGeolocation("RO", "Romania", "EU", "UK English"));
			inventory._repository.Add("SI", new GameRegionGeolocation("SI", "Slovenia", "EU", "UK English"));
			inventory._repository.Add("SK", new GameRegionGeolocation("SK", "Slovakia", "EU", "UK English"));
			inventory._repository.Add("FI", new GameRegionGeolocation("FI", "Finland", "EU", "UK English"));
			inventory._repository.Add("SE", new GameRegionGeolocation("SE", "Sweden", "EU", "UK English"));
			inventory._repository.Add("BG", new GameRegionGeolocation("BG", "Bulgaria", "EU", "UK English"));
			inventory._repository.Add("NO", new GameRegionGeolocation("NO", "Norway", "EU", "UK English"));
			inventory._repository.Add("CH", new GameRegionGeolocation("CH", "Switzerland", "EU", "German"));
		}

		/// <summary>
		/// 지역별 CountryCode
		/// </summary>
		/// <param name="countryCode"></param>
		/// <returns></returns>
		public GameRegionGeolocation Get(string countryCode)
		{
			// A null code throws, but an empty or unknown code does not.
			if (countryCode == null) throw new ArgumentNullException(nameof(countryCode));

			// The match is exact and case-sensitive: "DE" returns the Germany entry, while "de"
			// misses and falls through.
			if (_repository.ContainsKey(countryCode)) return _repository[countryCode];

			// A miss returns the Value of the first entry the dictionary enumerates, not null; the
			// result would be null only if the table were empty.
			return _repository.FirstOrDefault().Value;
		}
	}
}
