/*
 * Holds the state of a file copier for self update: a lock, a cancellation token, copied and total
 * byte counts matching the copiedSize and totalSize parameters of FileCopiedDelegate, a busy flag,
 * the launcher, and a regex for files kept out of the copy.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Akavache;
using Formula.Data.Extensions;
using Formula.Data.Models;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Presenters;
using ReactiveUI;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 복사자
    /// </summary>
    public class SelfUpdateCopier
    {
        private readonly object _lock;
        private readonly ISelfUpdateLogger _selfUpdateLogger;
        private CancellationToken _cancellationToken;
        private long _copiedSize;
        private FileCopiedDelegate _fileCopied;
        private bool _isBusy;
        private long _totalSize;
        private Launcher _launcher;

        private readonly Regex _excludeCopyFilesRegex;

        /// <summary>
        /// 파일 복사 델리게이트
        /// </summary>
        /// <param name="copiedSize">복사된 크기</param>
        /// <param name="totalSize">전체 크기</param>
        public delegate void FileCopiedDelegate(long copiedSize, long totalSize);
    }
}
