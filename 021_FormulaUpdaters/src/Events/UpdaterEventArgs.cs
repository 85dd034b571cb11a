/*
 * Mutable payload for every updater event. EventType says which other properties are filled, for
 * example Error and UpdateException only for errors. Unset properties keep their defaults.
 */
using System;
using Formula.Updaters.Data;
using Formula.Updaters.Exceptions;

namespace Formula.Updaters.Events
{
    public class UpdaterEventArgs : EventArgs
    {
        public UpdaterEventType EventType { get; set; }
        public UpdateProgressInfo UpdateProgressInfo { get; set; }
        public UpdateError Error { get; set; }
        public string LogMessage { get; set; }
        public UpdateLogLevel LogLevel { get; set; }
        public TinyUpdateMode UpdateMode { get; set; }
        public int CompletedLevel { get; set; }
        public UpdateTrackProperty TrackProperty { get; set; }
        public UpdateException UpdateException { get; set; }
        public string CdnEdgeIpAddress { get; set; }
    }
}
