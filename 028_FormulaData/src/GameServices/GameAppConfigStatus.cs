/*
 * Defines app configuration states and converts each one to a GameServiceStatus: None and
 * PreInstallationActivate map to the same-named values, and every other state becomes
 * PreInstallationDeactivate.
 */
namespace Formula.Data.GameServices
{
    public enum GameAppConfigStatus
    {
        Enable = 0,
        None,
        PreInstallationActivate,
        PreInstallationDeactivate,

        GameProgressCollapse
    }

    public static class GameAppConfigStatusExtensions
    {
        public static GameServiceStatus GetGameServiceStatus(this GameAppConfigStatus appConfigStatus)
        {
            switch (appConfigStatus)
            {
                case GameAppConfigStatus.None:
                    return GameServiceStatus.None;

                case GameAppConfigStatus.PreInstallationActivate:
                    return GameServiceStatus.PreInstallationActivate;

                // Enable, PreInstallationDeactivate and GameProgressCollapse all reach this
                // branch.
                default:
                    return GameServiceStatus.PreInstallationDeactivate;
            }
        }
    }
}
