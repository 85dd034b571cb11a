/*
 * Derives locale and country information from a ServiceRegionType. GetLocale reads the Locale from
 * the member's ServiceRegionAttribute, falling back to default(Locale) when the member has none,
 * and GetCountryCode asks that locale for its country code. GetCompanyLocale is a separate
 * hard-coded table that groups regions by company locale, while IsKorea and IsUSA test for fixed
 * members.
 */
using Formula.Core.Extensions;
using Formula.Data.Models;
using Formula.Domain;

namespace Formula.Data.Extensions
{
    public static class ServiceRegionTypeExtensions
    {
        public static Locale GetLocale(this ServiceRegionType serviceRegionType)
        {
            // A member without the attribute gets default(Locale), the Locale value zero, so
            // GetCountryCode then works from that value too.
            return serviceRegionType.GetAttribute<ServiceRegionAttribute>()?.Locale ?? default(Locale);
        }

        public static string GetCountryCode(this ServiceRegionType serviceRegionType)
        {
            return GetLocale(serviceRegionType).GetCountryCode();
        }

        public static Locale GetCompanyLocale(this ServiceRegionType serviceRegionType)
        {
            // GNCTW, GNCHK and GNCMO map to TW and the listed group of other GNC regions maps to
            // NW; any member not named here, including ones added to the enum later, falls to KO.
            return serviceRegionType switch
            {
                ServiceRegionType.GNCTW => Locale.TW,
                ServiceRegionType.GNCHK => Locale.TW,
                ServiceRegionType.GNCMO => Locale.TW,

                ServiceRegionType.GNCMY => Locale.NW,
                ServiceRegionType.GNCSG => Locale.NW,
                ServiceRegionType.GNCPH => Locale.NW,
                ServiceRegionType.GNCUS => Locale.NW,
                ServiceRegionType.GNCCA => Locale.NW,
                ServiceRegionType.GNCDE => Locale.NW,
                ServiceRegionType.GNCGB => Locale.NW,
                ServiceRegionType.GNCFR => Locale.NW,
                ServiceRegionType.GNCBR => Locale.NW,
                ServiceRegionType.GNCIT => Locale.NW,
                ServiceRegionType.GNCES => Locale.NW,
                ServiceRegionType.GNCCL => Locale.NW,
                ServiceRegionType.GNCSE => Locale.NW,
                ServiceRegionType.GNCIE => Locale.NW,
                ServiceRegionType.GNCPT => Locale.NW,
                ServiceRegionType.GNCFI => Locale.NW,
                ServiceRegionType.GNCDK => Locale.NW,
                ServiceRegionType.GNCCH => Locale.NW,
                ServiceRegionType.GNCAR => Locale.NW,
                ServiceRegionType.GNCPE => Locale.NW,
                ServiceRegionType.GNCMX => Locale.NW,
                ServiceRegionType.GNCGR => Locale.NW,
                ServiceRegionType.GNCLT => Locale.NW,
                ServiceRegionType.GNCAT => Locale.NW,
                ServiceRegionType.GNCAU => Locale.NW,
                ServiceRegionType.GNCCO => Locale.NW,
                ServiceRegionType.GNCEC => Locale.NW,
                ServiceRegionType.GNCNL => Locale.NW,
                ServiceRegionType.GNCRO => Locale.NW,
                ServiceRegionType.GNCTR => Locale.NW,
                ServiceRegionType.GNCAA => Locale.NW,
                ServiceRegionType.GNCNZ => Locale.NW,
                ServiceRegionType.GNCCZ => Locale.NW,
                ServiceRegionType.GNCBE => Locale.NW,

                _ => Locale.KO,
            };
        }

        public static bool IsKorea(this ServiceRegionType serviceRegionType)
        {
            // Only ZENDAVO (NCS) counts as Korea; other regions whose company locale falls back to KO do
            // not.
            return serviceRegionType == ServiceRegionType.ZENDAVO;
        }

        /// <summary>
        /// Both GNCAA and GNCUS count as USA; both also map to NW in GetCompanyLocale.
        /// </summary>
        public static bool IsUSA(this ServiceRegionType serviceRegionType)
        {
            return serviceRegionType == ServiceRegionType.GNCAA || serviceRegionType == ServiceRegionType.GNCUS;
        }
    }
}
