/*
 * Makes LauncherActivator instances; AppManager gets a new one per ActivateLauncher call.
 */
namespace ZalvoMex
{
    public interface ILauncherActivatorFactory
    {
        LauncherActivator Create();
    }
}
