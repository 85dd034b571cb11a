/*
 * Wraps the GridDownload SDK behind IDownloader. Init stores the URL list and target folder and
 * initializes the SDK; then Start or Resume hooks the SDK events and builds a job that downloads
 * every URL into that folder. SDK callbacks become DownloadEventArgs subclasses, which
 * OnDownloadEvent maps onto DownloadState before raising DownloadEvent. Stop and Pause both end
 * the job through GridDownload.StopStop and differ only in the state they record. The job id in
 * _currentKamuseJob is shared by every call that touches the running job.
 */
using System;
using System.Collections.Generic;
using Formula.Install.Events;
using Kamuse.SDK.NetStandard;

namespace Formula.Install.Downloaders
{
    /// <summary>
    /// KamuseDownloader Wrapper Class
    /// </summary>
    public class KamuseDownloader : IDownloader
    {
        /// <summary>
        /// DefaultName is used only to build the fallback job name in GameInstallerDownload.
        /// </summary>
        private const string DefaultName = "kamuse";
        /// <summary>
        /// Prefix goes in front of both the config name and the account name, including their
        /// defaults.
        /// </summary>
        private const string Prefix = "ncl2_";
        
        //DownloadEvent
        public event EventHandler<DownloadEventArgs> DownloadEvent;
        //DownloadUrlList
        private IList<string> _fullDownloadUrlList;
        //DownloadPath - Game Client 
        private string _downloadPath;
        //CurrentKamuseJob
        private int _currentKamuseJob;
        //Prevent Thread
        private readonly object _lock = new object();

        /// <inheritdoc cref="IDownloader"/>
        public DownloadState DownloadState { get; private set; }

        
        /// <summary>
        /// Kamuse Account
        /// </summary>
        private string _accountName = $"{Prefix}kamuse";
        
        /// <summary>
        /// Kamuse Config Name
        /// </summary>
        private string _configName = $"{Prefix}kamuse";

        /// <summary>
        /// configData must be non-empty, and both null and an empty string throw
        /// ArgumentNullException. Parsed values replace the defaults only when they are non-empty,
        /// and they gain Prefix, so a config_name of abc becomes Prefix followed by abc.
        /// </summary>
        public KamuseDownloader(string configData)
        {
            if (String.IsNullOrEmpty(configData))
            {
                throw new ArgumentNullException(nameof(configData));
            }

            var config = new KamuseConfig(configData);
            if (!String.IsNullOrEmpty(config?.ConfigName))
            {
                _configName = $"{Prefix}{config?.ConfigName}";
            }
            if (!String.IsNullOrEmpty(config?.AccountName))
            {
                _accountName = $"{Prefix}{config?.AccountName}";
            }
        }
        
        /// <inheritdoc cref="IDownloader"/>
        public void Init(IList<string> fileList, string downloadPath)
        {
            // Init must run before Start or Resume, because GameInstallerDownload and the
            // data-download callback both enumerate this list.
            _fullDownloadUrlList = fileList;
            _downloadPath = downloadPath;

            var ret = GridDownload.Initailize();
            // When Initailize returns anything but GDX_RTN_OK, SetConfig is skipped and Init
            // returns without raising an error.
            if (ret == eGDX_RESULT.GDX_RTN_OK)
            {
                GridDownload.SetConfig(_configName);
            }
        }
        
        /// <inheritdoc cref="IDownloader"/>
        public void Start()
        {
            // The state is recorded first, and OnDownloadEvent leaves it unchanged for the
            // DownloadStartEventArgs raised at the end of GameInstallerDownload.
            SetDownloadState(DownloadState.Start);
            // Handlers are hooked before the job is created, so callbacks raised once the job
            // starts reach this instance.
            Init();
            GameInstallerDownload();
        }

        /// <inheritdoc cref="IDownloader"/>
        public void Stop()
        {
            SetDownloadState(DownloadState.Stop);
            // The stop event is raised here directly rather than from an SDK callback, and
            // OnDownloadEvent keeps the Stop state for it.
            GridDownload.StopStop(_currentKamuseJob);
            OnDownloadEvent(new DownloadStopEventArgs());
        }

        /// <inheritdoc cref="IDownloader"/>
        public void Resume()
        {
            // Resume repeats Start's steps, including a fresh CreateJob over the same URL list;
            // only the recorded state differs.
            SetDownloadState(DownloadState.Resume);
            Init();
            GameInstallerDownload();
        }

        /// <inheritdoc cref="IDownloader"/>
        public void Pause()
        {
            SetDownloadState(DownloadState.Pause);
            GridDownload.StopStop(_currentKamuseJob);
            OnDownloadEvent(new DownloadStopEventArgs());
        }

        /// <summary>
        /// Init Kamuse
        /// </summary>
        private void Init()
        {
            // Because the SDK events are static, removing the handlers first keeps each one
            // attached once, so repeated Start or Resume calls do not deliver every callback
            // twice. Removing a handler that was never added does nothing.
            UnRegisterEventHandlers();
            RegisterEventHandlers();
        }
        
        /// <summary>
        /// Un Register Kamuse Event Handler
        /// </summary>
        private void UnRegisterEventHandlers()
        {
            GridDownload.OnEngineUpdateInitialized -= OnGridDownEngineInitializedProgress;
            GridDownload.OnEngineUpdateCompleted -= OnGridDownEngineCompleted;
            GridDownload.OnEngineUpdateProgress -= OnGridDownEngineUpdateProgress;
            GridDownload.OnEngineUpdateCreateDirFailed -= OnGridDownEngineUpdateCreateDirFailed;
            GridDownload.OnEngineUpdateFailed -= OnGridDownEngineUpdateFailed;
            GridDownload.OnDataDownloadProgress -= OnGridDownDataDownloadProgress;
            GridDownload.OnDataDownloadCompleted -= OnGridDownDataDownloadCompleted;
            GridDownload.OnDataDownloadFailed -= OnGridDownDataDownloadFailed;
            GridDownload.OnFileSizeCheckCompleted -= OnGridDownFileSizeCheckCompleted;
            GridDownload.OnFileSizeCheckFailed -= OnGridDownFileSizeCheckFailed;
            GridDownload.OnJobInitialized -= OnGridDownJobInitialized;
            GridDownload.OnJobProgress -= OnGridDownJobProgress;
            GridDownload.OnJobCompleted -= OnGridDownJobCompleted;
            GridDownload.OnJobFileCompleted -= OnGridDownJobFileCompleted;
            GridDownload.OnJobError -= OnGridDownJobError;
            GridDownload.OnJobRequestResume -= OnGridDownJobRequestResume;
        }
        
        /// <summary>
        /// Register  Kamuse Event Handler
        /// </summary>
        private void RegisterEventHandlers()
        {
            GridDownload.OnEngineUpdateInitialized += OnGridDownEngineInitializedProgress;
            GridDownload.OnEngineUpdateCompleted += OnGridDownEngineCompleted;
            GridDownload.OnEngineUpdateProgress += OnGridDownEngineUpdateProgress;
            GridDownload.OnEngineUpdateCreateDirFailed += OnGridDownEngineUpdateCreateDirFailed;
            GridDownload.OnEngineUpdateFailed += OnGridDownEngineUpdateFailed;
            GridDownload.OnDataDownloadProgress += OnGridDownDataDownloadProgress;
            GridDownload.OnDataDownloadCompleted += OnGridDownDataDownloadCompleted;
            GridDownload.OnDataDownloadFailed += OnGridDownDataDownloadFailed;
            GridDownload.OnFileSizeCheckCompleted += OnGridDownFileSizeCheckCompleted;
            GridDownload.OnFileSizeCheckFailed += OnGridDownFileSizeCheckFailed;
            GridDownload.OnJobInitialized += OnGridDownJobInitialized;
            GridDownload.OnJobProgress += OnGridDownJobProgress;
            GridDownload.OnJobCompleted += OnGridDownJobCompleted;
            GridDownload.OnJobFileCompleted += OnGridDownJobFileCompleted;
            GridDownload.OnJobError += OnGridDownJobError;
            GridDownload.OnJobRequestResume += OnGridDownJobRequestResume;
        }

        /// <summary>
        /// Set Download state
        /// </summary>
        /// <param name="state">current download state</param>
        private void SetDownloadState(DownloadState state)
        {
            // Writes go through _lock, so state changes from caller threads and from SDK callbacks
            // are serialized. Setting the current state again changes nothing.
            lock (_lock)
            {
                if (DownloadState != state)
                {
                    DownloadState = state;
                }
            }
        }

        private bool GameInstallerDownload()
        {
            var kamuseName = Prefix + DefaultName;

            if (!string.IsNullOrEmpty(_accountName))
            {
                kamuseName = _accountName;
            }
      
            // CreateJob writes the new job id into _currentKamuseJob through ref and replaces any
            // earlier id. Stop, Pause, progress filtering and the resume reply all use this field.
            GridDownload.CreateJob(ref _currentKamuseJob, string.Empty, kamuseName);

            foreach (var fullUrlPath in _fullDownloadUrlList)
            {
                // The local file name is the text after the last slash: for a/b/setup.exe the
                // index is 3 and the name is setup.exe. A URL with no slash, or with its only
                // slash at index 0, is skipped without an error.
                var lastSlashIdx = fullUrlPath.LastIndexOf('/');
                if (lastSlashIdx <= 0) continue;

                GridDownload.AddFile(_currentKamuseJob, fullUrlPath, _downloadPath,
                    fullUrlPath.Substring(lastSlashIdx + 1),
                    -1, eGDX_DOWNLOAD_TYPE.GDX_DOWNLOAD_TYPE_DEFAULT, eGDX_MULTI_URL_TYPE.GDX_MULTI_URL_TYPE_ORDER);
            }

            // SetResumeAsk is applied before StartJob. OnGridDownJobRequestResume later replies
            // through SetResume for _currentKamuseJob.
            GridDownload.SetResumeAsk(_currentKamuseJob);

            GridDownload.StartJob(_currentKamuseJob, true);
            
            OnDownloadEvent(new DownloadStartEventArgs());
            return true;
        }

        private void OnDownloadEvent(DownloadEventArgs args)
        {
            // Each case matches only the exact type, so a subclass of these args raises
            // DownloadEvent without changing the state. Start and Stop args have no case here,
            // which leaves the state their caller set. The state is updated before subscribers
            // run, so a handler that reads DownloadState sees the new value.
            switch (args)
            {
                case DownloadPrepareEventArgs prepare when prepare.GetType() == typeof(DownloadPrepareEventArgs):
                    SetDownloadState(DownloadState.Prepare);
                    break;
                case DownloadCompleteEventArgs complete when complete.GetType() == typeof(DownloadCompleteEventArgs):
                    SetDownloadState(DownloadState.Complete);
                    break;
                case DownloadErrorEventArgs error when error.GetType() == typeof(DownloadErrorEventArgs):
                    SetDownloadState(DownloadState.Error);
                    break;
                case DownloadProgressEventArgs progress when progress.GetType() == typeof(DownloadProgressEventArgs):
                    SetDownloadState(DownloadState.Progress);
                    break;
            }
            // With no subscribers, the null-conditional invoke does nothing.
            DownloadEvent?.Invoke(this, args);
        }

        #region KamuseEventHandler
        private void OnGridDownJobRequestResume(int job)
        {
            // The reply goes to the stored job id, not to the job argument.
            GridDownload.SetResume(_currentKamuseJob, true, true);
        }

        private void OnGridDownJobError(int job, ref ST_GDX_JOB_ERROR data)
        {
            // The SDK's ErrorType is stored as its int value in DownloadError.Type, with
            // DetailInfo as the text.
            OnDownloadEvent(new DownloadErrorEventArgs(new DownloadError(data.DetailInfo, (int)data.ErrorType)));
        }

        private void OnGridDownJobFileCompleted(int job, ref ST_GDX_JOB_FILE_COMPLETE data)
        {
        }

        private void OnGridDownJobCompleted(int job, ref ST_GDX_JOB_COMPLETE data)
        {
            OnDownloadEvent(new DownloadCompleteEventArgs());
        }

        private void OnGridDownJobProgress(int job, ref ST_GDX_JOB_PROGRESSEX data)
        {
            // Only this handler filters on the job id; progress from any other job is dropped.
            if (_currentKamuseJob != job) return;
            OnDownloadEvent(new DownloadProgressEventArgs(data.FileRecvSize, data.Percent));
        }

        private void OnGridDownJobInitialized(int job, ref ST_GDX_JOB_INITIALIZE data)
        {
            // The SDK's TotalSize becomes TotalDownloadSize, and the state moves to Prepare.
            OnDownloadEvent(new DownloadPrepareEventArgs(data.TotalSize));
        }

        private void OnGridDownFileSizeCheckFailed()
        {
            // Errors raised without SDK data keep DownloadError's default Type of 0.
            OnDownloadEvent(new DownloadErrorEventArgs(new DownloadError("Error : fail to check file size")));
        }

        private void OnGridDownFileSizeCheckCompleted(long totalSize)
        {
        }

        private void OnGridDownDataDownloadFailed()
        {
            OnDownloadEvent(new DownloadErrorEventArgs(new DownloadError("Error : fail to download data")));
        }

        private void OnGridDownDataDownloadCompleted(ref ST_GDX_DOWNLOAD_DATA data)
        {
            // When the data download completes, every URL is queued for a size check and the check
            // is started. A failed check reports through OnGridDownFileSizeCheckFailed as an Error
            // event.
            foreach (var fullUrlPath in _fullDownloadUrlList)
            {
                GridDownload.AddFileSizeCheck(fullUrlPath);
            }
            GridDownload.StartFileSizeCheck();
        }

        private void OnGridDownDataDownloadProgress(ref ST_GDX_DOWNLOAD_DATA_PROGRESS data)
        {
        }

        private void OnGridDownEngineUpdateFailed()
        {
            OnDownloadEvent(new DownloadErrorEventArgs(new DownloadError("Error : fail to update engine")));
        }

        private void OnGridDownEngineUpdateCreateDirFailed()
        {
            OnDownloadEvent(new DownloadErrorEventArgs(new DownloadError("Error : fail to create update directory")));
        }

        private void OnGridDownEngineUpdateProgress(ref ST_GDX_ENGINE_UPDATE_PROGRESS data)
        {
        }

        private void OnGridDownEngineCompleted()
        {
        }

        private void OnGridDownEngineInitializedProgress(ref ST_GDX_ENGINE_UPDATE_INITIALIZE data)
        {
        }
        #endregion
    }
}
