/*
 * Four option flags: no mobile config, self update, switch update, module update.
 */
namespace ZalvoMex.Services
{
    public interface IRoleOptionProvider
    {
        bool GetNoMobileConfig();
        bool GetNoSelfUpdate();
        bool GetNoSwitchUpdate();
        bool GetNoModuleUpdate();
    }
}
