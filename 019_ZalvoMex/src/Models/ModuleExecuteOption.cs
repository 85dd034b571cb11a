/*
 * How a module is executed: in the foreground, in the background or by activation.
 */
namespace ZalvoMex.Models
{
    public enum ModuleExecuteOption
    {
        Foreground,
        Background,
        Activate
    }
}
