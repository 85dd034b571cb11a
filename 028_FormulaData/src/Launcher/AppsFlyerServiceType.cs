/*
 * Enum of service kinds; None is 0, so an unset value defaults to it.
 */
namespace Formula.Data.Launcher
{

    public enum AppsFlyerServiceType
    {
        None = 0,
        ELRATRO = 1,
    }
}
