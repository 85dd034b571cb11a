/*
 * Classifies updater events for callers, and each helper throws ArgumentNullException on a null
 * argument.
 */
using Formula.Updaters.Events;

namespace Formula.Updaters.Extensions
{
    public static class UpdaterEventArgsExtensions
    {
        /// <summary>
        /// False for progress and log events (Update, Log, CheckFiles, Download); true for every
        /// other event type, such as Start, Error or Finish.
        /// </summary>
        public static bool NeedsLogType(this UpdaterEventArgs args)
        {
            if (args == null)
            {
                throw new System.ArgumentNullException(nameof(args));
            }

            switch (args.EventType)
            {
                case UpdaterEventType.Update:
                case UpdaterEventType.Log:
                case UpdaterEventType.CheckFiles:
                case UpdaterEventType.Download:
                    return false;
                default:
                    return true;
            }
        }
        
        /// <summary>
        /// Only the Error event type counts, so a Stop or Finish is not an error.
        /// </summary>
        public static bool IsError(this UpdaterEventArgs args)
        {
            if (args == null)
            {
                throw new System.ArgumentNullException(nameof(args));
            }

            return args.EventType == UpdaterEventType.Error;
        }
        
        /// <summary>
        /// Finish and Stop both count as finished; Pause and Error do not.
        /// </summary>
        public static bool IsFinished(this UpdaterEventArgs args)
        {
            if (args == null)
            {
                throw new System.ArgumentNullException(nameof(args));
            }

            switch (args.EventType)
            {
                case UpdaterEventType.Finish:
                case UpdaterEventType.Stop:
                    return true;
                default:
                    return false;
            }
        }
    }
}
