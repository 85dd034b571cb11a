/*
 * Base for all download events. Each subclass sets DownloadEventType in its constructor, so a bare
 * instance keeps the default None.
 */
using System;

namespace Formula.Install.Events
{
    /// <summary>
    /// Download EventArgs 
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Download Event Type
        /// </summary>
        /// <see cref="Events.DownloadEventType"/>
        public DownloadEventType DownloadEventType { get; protected set; }

        public DownloadEventArgs() { }
    }
}
