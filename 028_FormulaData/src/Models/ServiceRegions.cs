using System;
using System.Collections.Generic;
using System.Linq;
using Formula.Data.Extensions;

namespace Formula.Data.Models
{
    /// <summary>
    /// The service regions of a country, read from the ServiceRegion attributes of ServiceRegionType.
    /// </summary>
    public static class ServiceRegions
    {
        public static IEnumerable<ServiceRegion> GetAll(string countryCode)
        {
            return Enum.GetValues(typeof(ServiceRegionType)).Cast<ServiceRegionType>()
                .Where(x => x > ServiceRegionType.GLOBAL && string.Equals(x.GetCountryCode(), countryCode, StringComparison.OrdinalIgnoreCase))
                .Select(x => new ServiceRegion { RegionType = x })
                .ToList();
        }
    }
}
