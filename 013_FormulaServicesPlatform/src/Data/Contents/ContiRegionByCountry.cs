/*
 * Plain property holder for GamePod, ContentAlias and string-array pairs, with no behaviour.
 */
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Contents {
	public class ContiRegionByCountry {
		public string GamePod {
			get;set;
		}
		public string ContentAlias {
			get;set;
		}
		/// <summary>
		/// As a pair sequence rather than a dictionary, repeated keys are allowed.
		/// </summary>
		public IEnumerable<KeyValuePair<string,string[]>> RegionByCountry {
			get;set;
		}
	}
}
