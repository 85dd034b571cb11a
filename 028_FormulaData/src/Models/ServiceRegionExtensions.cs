/*
 * Tests a service region's company id against two values; a null region makes both methods return
 * false through the null-conditional access.
 */
namespace Formula.Data.Models
{
    public static class ServiceRegionExtensions
    {
        public static bool IsNct(this ServiceRegion serviceRegion)
        {
            return serviceRegion?.CompanyId == CompanyId.NCT;
        }

        public static bool IsGlobal(this ServiceRegion serviceRegion)
        {
            return serviceRegion?.CompanyId == CompanyId.NCS;
        }
    }
}
