/*
 * Ways a game config can specify installing a game, from OutLink to Auto.
 */
namespace Formula.Data.Game
{
    public enum GameInstallerType
    {
        OutLink,
        Download,
        SilentDownload,
        Auto
    }
}
