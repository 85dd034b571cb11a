using System;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Threading;
using Formula.Core.Extensions;
using Formula.Data.Models;
using ZalvoMex.Events;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 태스크 핸들러
    /// 1) Processor 및 SelfUpdateCopier 처리
    /// 2) 태스크 핸들링 및 진행 이벤트를 상부(SelfUpdateService) 통지
    /// </summary>
    public sealed class SelfUpdateTaskHandler : IDisposable, ISelfUpdateTaskHandler
    {
        /// <summary>
        /// Event subscriptions made in the constructor, released in Dispose.
        /// </summary>
        private readonly IDisposable _events;
        private readonly SelfUpdateCopier _selfUpdateCopier;
        private readonly ISelfUpdateLogger _selfUpdateLogger;
        private readonly SelfUpdateProcessor _selfUpdateProcessor;
        /// <summary>
        /// Times each stage. The totals go into the elapsed fields below for logging.
        /// </summary>
        private readonly Stopwatch _stopwatch;
        private readonly IUpdateInfoChecker _updateInfoChecker;
        private readonly IPurpleDataManager _purpleDataManager;
        /// <summary>
        /// How long each stage took: file check, file copy and update.
        /// </summary>
        private TimeSpan _checkFilesElapsed;
        private TimeSpan _copyFilesElapsed;
        /// <summary>
        /// Replaced on each start; StopAsync cancels it to end the running copy or update.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Status that was reported last. A status change is raised only when this value changes.
        /// </summary>
        private SelfUpdateStatus _currentUpdateStatus;
        private string _currentVersion;
        /// <summary>
        /// True when the current version already matches the target, so the update steps are
        /// skipped.
        /// </summary>
        private bool _isLatest;
        /// <summary>
        /// Last reported progress and the stage it belongs to. A repeated value in the same stage
        /// is not sent again.
        /// </summary>
        private double _lastProgress;
        private SelfUpdateStatus _lastProgressStatus;
        private SelfUpdateType _selfUpdateType;
        private string _targetVersion;
        private TimeSpan _updateElapsed;
        /// <summary>
        /// When true, files are copied to a staging folder first so the running client is not
        /// overwritten while it runs.
        /// </summary>
        private bool _useCopyFiles;
        private Launcher _launcher;

        /// <summary>
        /// 셀프 업데이트 진행 변경 이벤트
        /// </summary>
        public event EventHandler<SelfUpdateProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 셀프 업데이트 현재 상태 변경 이벤트
        /// </summary>
        public event EventHandler<SelfUpdateEventArgs> StatusChanged;
    }
}
