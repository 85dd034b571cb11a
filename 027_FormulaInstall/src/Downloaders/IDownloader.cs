using System;
using System.Collections.Generic;
using Formula.Install.Events;

namespace Formula.Install.Downloaders
{
    /// <summary>
    /// Downloader
    /// </summary>
    public interface IDownloader
    {
        /// <summary>
        /// Raised on every download event
        /// </summary>
        event EventHandler<DownloadEventArgs> DownloadEvent;

        /// <summary>
        /// Current download state
        /// </summary>
        DownloadState DownloadState { get; }

        /// <summary>
        /// Set the files to download and the target path
        /// </summary>
        /// <param name="fileList">download url list</param>
        /// <param name="downloadPath">download path</param>
        void Init(IList<string> fileList, string downloadPath);

        /// <summary>
        /// Start Download
        /// </summary>
        void Start();

        /// <summary>
        /// Stop Download
        /// </summary>
        void Stop();

        /// <summary>
        /// Resume Download
        /// </summary>
        void Resume();

        /// <summary>
        /// Pause Download
        /// </summary>
        void Pause();
    }
}
