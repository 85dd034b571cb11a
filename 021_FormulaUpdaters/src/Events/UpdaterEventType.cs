/*
 * Updater event kinds with implicit values from Error at 0 to CompletedLevel at 11, so reordering
 * them changes their numbers.
 */
namespace Formula.Updaters.Events
{
    public enum UpdaterEventType
    {
        Error,
        Finish,
        Update,
        CheckFiles,
        Log,
        Start,
        CheckVersion,
        Pause,
        Stop,
        Download,
        UpdateInfo,
        CompletedLevel,
    }
}
