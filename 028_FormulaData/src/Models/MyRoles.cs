/*
 * User roles numbered from Admin = 1 to InternalTest = 13, so zero matches no role.
 */
namespace Formula.Data.Models
{

    public enum MyRoles
    {
        Admin = 1,
        CBT,
        VIP,
        InCompany,      //회사 내부 사용자
        CBTPCCafe,
        FullCBT,
        QA,
        BadUserPCCafe,
        Subscriber,
        Skip2ndAuth,
        Developer,
        FGT,
        InternalTest,
    }
}
