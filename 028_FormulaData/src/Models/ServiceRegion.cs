namespace Formula.Data.Models
{
    /// <summary>
    /// The service region a user is signed in to, with the company that runs it.
    /// </summary>
    public class ServiceRegion
    {
        public CompanyId CompanyId { get; set; }

        public ServiceRegionType RegionType { get; set; }

        public Formula.Domain.CompanyCode CompanyCode { get; set; }
    }
}
