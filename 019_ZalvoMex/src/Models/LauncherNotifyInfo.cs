/*
 * Holds one flag for a launcher image badge.
 */
namespace ZalvoMex.Models
{
    public class LauncherNotifyInfo
    {
        private readonly bool _isPurpleOnLauncherImageBadge;
    }
}
