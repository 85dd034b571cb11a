/*
 * A badged menu item for the update center that adds a progress value and an update task status,
 * each raising a change notification when it changes.
 */
using ReactiveUI;
using System;
using System.Net.Http.Headers;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace ZalvoMex.Models
{
    public class UpdateCenterMenuItem : PurpleBadgedMenuItem
    {
        private double _progress;
        private UpdateTaskStatus _updateTaskStatus;

        public double Progress
        {
            get
            {
                return this._progress;
            }
            set
            {
                // Double equality decides the notification, so repeating the same progress value
                // raises nothing.
                this.RaiseAndSetIfChanged(ref this._progress, value, "Progress");
            }
        }

        public UpdateTaskStatus UpdateTaskStatus
        {
            get
            {
                return this._updateTaskStatus;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref this._updateTaskStatus, value, "UpdateTaskStatus");
            }
        }
    }
}
