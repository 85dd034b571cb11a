/*
 * Maps service region enum values to one of two alternative localization group names,
 * "NorthAmerica" or "Russia". The table is built once in the static constructor and exposed
 * through a single static property that callers query by region.
 */
using Formula.Data.Models;
using System.Collections.Generic;

namespace Formula.Localization
{
    public static class AlternativeLocalization
    {
        /// <summary>
        /// nameof yields the identifier itself, so the stored value is the string "Russia", and
        /// renaming the constant changes the value callers receive.
        /// </summary>
        private const string Russia = nameof(Russia);
        private const string NorthAmerica = nameof(NorthAmerica);

        /// <summary>
        /// Only a getter exists and it is assigned once, but the returned dictionary can still be
        /// changed through IDictionary, and any such change is seen by every caller.
        /// </summary>
        public static IDictionary<ServiceRegionType, string> AlternativeRegionMap { get; }

        /// <summary>
        /// Runs once before first use; a duplicate key in the initializer would make Add throw,
        /// surfacing as TypeInitializationException on any access to the class.
        /// </summary>
        static AlternativeLocalization()
        {
            // Regions not listed have no entry, so the indexer throws KeyNotFoundException while
            // TryGetValue returns false; for example TROYKA gives "Russia" and CFA gives
            // "NorthAmerica".
            AlternativeRegionMap = new Dictionary<ServiceRegionType, string>()
            {
                // North American Region.
                { ServiceRegionType.CFA, NorthAmerica },
                { ServiceRegionType.CLL, NorthAmerica },
                { ServiceRegionType.CNS, NorthAmerica },
                { ServiceRegionType.COP, NorthAmerica },
                { ServiceRegionType.CRF, NorthAmerica },
                { ServiceRegionType.CST, NorthAmerica },
                { ServiceRegionType.DTN, NorthAmerica },
                { ServiceRegionType.FSN, NorthAmerica },
                { ServiceRegionType.HNK, NorthAmerica },
                { ServiceRegionType.JST, NorthAmerica },
                { ServiceRegionType.LAC, NorthAmerica },
                { ServiceRegionType.MGR, NorthAmerica },
                { ServiceRegionType.MRQ, NorthAmerica },
                { ServiceRegionType.MTR, NorthAmerica },
                { ServiceRegionType.ONT, NorthAmerica },
                { ServiceRegionType.PCF, NorthAmerica },
                { ServiceRegionType.PVC, NorthAmerica },
                { ServiceRegionType.TAS, NorthAmerica },
                { ServiceRegionType.WCS, NorthAmerica },

                // Russian Region.
                { ServiceRegionType.TROYKA, Russia },
                { ServiceRegionType.UPS, Russia },
                { ServiceRegionType.ULALEN, Russia },
                { ServiceRegionType.SKFO, Russia },
                { ServiceRegionType.NOVOSIB, Russia },
                { ServiceRegionType.LGH, Russia },
                { ServiceRegionType.UUD, Russia },
                { ServiceRegionType.BAGDATI, Russia },
                { ServiceRegionType.GAL, Russia },
                { ServiceRegionType.SOUTH, Russia },
                { ServiceRegionType.VOLGA, Russia },
                { ServiceRegionType.VOSTOK, Russia },
                { ServiceRegionType.PRIMORYE, Russia },
                { ServiceRegionType.MOSCOW, Russia },
            };
        }
    }
}
