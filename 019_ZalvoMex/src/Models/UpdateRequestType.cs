/*
 * How an update was requested: normally, automatically, forced, or install.
 */
namespace ZalvoMex.Models
{
    public enum UpdateRequestType
    {
        Normal,
        AutoUpdate,
        ForceUpdate,
        InstallUpdate,
    }
}
