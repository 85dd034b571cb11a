/*
 * Execute context that PurpleBoxExecutor passes on, adding one string parameter.
 */
namespace ZalvoMex.Services.Modules
{
    public class PurpleBoxExecuteContext : ModuleExecuteContext
    {
        private string _parameter;
    }
}
