/*
 * Play states of a game service, several with Cbt variants; Enable, not None, is the zero default,
 * so an unset value reads as Enable.
 */
namespace Formula.Data.GameServices
{
    public enum PlayStatus
    {
        Enable,
        None,
        PreInstallationActivate,       //사전 다운로드 기간
        PreInstallationDeactivate,    //사전 다운로드 기간 종료 후, 
        GameProgressCollapse,
        CbtPreInstallationDeactivate,
        CbtPreInstallationActivate,
        CbtEnable,
        Normal,
        Benchmark,
        ReplayView,
        CbtNormal,
        CbtBeta,
        CbtBenchmark,
    }
}
