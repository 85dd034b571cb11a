/*
 * Sorts PlayStatus values into groups: closed-beta states, enabled states, pre-installation active
 * or inactive states, and states where a benchmark is available. The enable and pre-installation
 * checks accept both the plain status and its Cbt counterpart.
 */
namespace Formula.Data.GameServices
{
    public static class PlayStatusExtensions
    {
        public static bool IsCbt(this PlayStatus playStatus)
        {
            // Only these three statuses count, so CbtEnable and the Cbt pre-installation statuses
            // return false here.
            switch (playStatus)
            {
                case PlayStatus.CbtBeta:
                case PlayStatus.CbtBenchmark:
                case PlayStatus.CbtNormal:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsTestMode(this PlayStatus playStatus)
        {
            // Test mode is defined as exactly the closed-beta set.
            return playStatus.IsCbt();
        }

        public static bool IsEnableMode(this PlayStatus playStatus)
        {
            if (playStatus == PlayStatus.Enable || playStatus == PlayStatus.CbtEnable)
            {
                return true;
            }

            return false;
        }

        public static bool PreInstallationDeactivateMode(this PlayStatus playStatus)
        {
            if (playStatus == PlayStatus.PreInstallationDeactivate || playStatus == PlayStatus.CbtPreInstallationDeactivate)
            {
                return true;
            }

            return false;
        }

        public static bool PreInstallationActivateMode(this PlayStatus playStatus)
        {
            if (playStatus == PlayStatus.PreInstallationActivate || playStatus == PlayStatus.CbtPreInstallationActivate)
            {
                return true;
            }

            return false;
        }

        public static bool IsAvailableBenchmark(this PlayStatus playStatus)
        {
            // CbtBenchmark is not in this list, so the closed-beta benchmark status returns false.
            switch (playStatus)
            {
                case PlayStatus.Enable:
                case PlayStatus.Normal:
                case PlayStatus.Benchmark:
                case PlayStatus.ReplayView:
                    return true;
                default:
                    return false;
            }
        }
    }
}
