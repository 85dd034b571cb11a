/*
 * Categories for map logs, numbered upward from None = 0.
 */
namespace Formula.Services.Log.Enums
{
    public enum MapCategory
    {
        None = 0,
        Game,
        SubUser,
        Push,
        InstallerDownload,
        Update,
    }
}
