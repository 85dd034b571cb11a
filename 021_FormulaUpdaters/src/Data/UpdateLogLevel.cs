/*
 * Log levels with implicit values: Trace 0, Debug 1, Info 2.
 */
namespace Formula.Updaters.Data
{
    public enum UpdateLogLevel
    {
        Trace,
        Debug,
        Info,
    }
}
