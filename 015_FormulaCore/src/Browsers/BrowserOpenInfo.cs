/*
 * Wraps the outcome of launching an external browser. It holds the started process, or null when
 * nothing was started, plus the browser kind and a list of tracking entries. The list starts with
 * one entry for the launching kind and grows through AddTracking. IsOpen reports whether a process
 * was started. Dispose releases the process on the first call, and later calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Formula.Core.Browsers
{
    public class BrowserOpenInfo : IDisposable
    {
        private readonly Process _process;
        private bool _disposed;

        #region Properties

        public List<ExternalBrowserTrackingInfo> TrackingBrowsers { get; } = new List<ExternalBrowserTrackingInfo>();

        #endregion Properties

        #region Constructors

        public BrowserOpenInfo(Process process, ExternalBrowserKind browserKind)
        {
            _process = process;
            ExternalBrowserKind = browserKind;
            // The list is seeded with the launching kind and a null second argument, so
            // TrackingBrowsers is never empty right after construction.
            TrackingBrowsers.Add(new ExternalBrowserTrackingInfo(browserKind, null));
        }

        #endregion Constructors

        public bool IsOpen => _process != null;
        public ExternalBrowserKind ExternalBrowserKind { get; }

        /// <summary>
        /// Name of the started executable, taken from its start info so it can be read after the
        /// process has exited; null when nothing was started.
        /// </summary>
        public string ProcessName => _process == null ? null : Path.GetFileNameWithoutExtension(_process.StartInfo.FileName);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public BrowserOpenInfo AddTracking(ExternalBrowserTrackingInfo trackingInfo)
        {
            TrackingBrowsers.Add(trackingInfo);
            // Returns the same instance so several AddTracking calls can be chained on one result.
            return this;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                _process?.Dispose();
            }

            // The flag is set even when disposing is false, so a later Dispose(true) will not
            // release the process.
            _disposed = true;
        }
    }
}
