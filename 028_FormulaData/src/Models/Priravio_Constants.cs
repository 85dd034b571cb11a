/*
 * Three enums of fixed numeric codes: maintenance app config types 1 to 7 plus Windows2 = 12,
 * maintenance platforms 1 to 3, and company ids 0, 12, 14 and 15.
 */
namespace Formula.Data.Models
{
    public enum MaintenanceAppConfigType
    {
        IOS = 1,
        Android = 2,
        OneStore = 3,
        GameServer = 4,
        SamsungStore = 5,
        Windows = 6,
        MAC = 7,
        Windows2 = 12,
    }

    public enum MaintenancePlatformType
    {
        NcMobileSdk = 1,
        NcCommunitySdk = 2,
        PC = 3,
    }

    public enum CompanyId
    {
        NCS = 0,
        NCW = 12,
        NCJ = 14,
        NCT = 15,
    }
}
