/*
 * Menu service status, Service or EndOfService; unset values read as Service.
 */
namespace Formula.Data.Menu
{
    public enum LnbMenuServiceStatus
    {
        Service,
        EndOfService,
    }
}
