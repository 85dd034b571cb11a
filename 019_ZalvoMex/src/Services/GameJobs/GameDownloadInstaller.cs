/*
 * Installs a game in two phases inside StartInstallAsync. First it downloads the installer files
 * listed in the update server's info, turning the downloader's events into one awaited task. Then
 * it runs the installer through an executor made by the factory, giving the target folder in the
 * form that executor kind expects. It fails with InstallException when the download errors, the
 * installer does not succeed, or the install folder is missing. CancelInstallAsync stops whichever
 * phase has started, using the downloader and executor fields that StartInstallAsync sets.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula;
using Formula.Install.Downloaders;
using Formula.Install.Events;
using Formula.Install.Exceptions;
using Formula.Services.Log.Handlers;
using Formula.Data.GameServices;
using Formula.Install;
using Formula.Install.Executor;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.GameJobs
{
    public class GameDownloadInstaller : GameDownloadInstallerBase
    {
        private const int CheckInstallationIntervalSeconds = 2;
        private const string DefaultInstallerFileName = "setup.exe";
        private readonly double _checkInstallationInterval;
        private readonly IInstallerExecutorFactory _installerExecutorFactory;
        private readonly IUpdateInfoChecker _updateInfoChecker;
        private IInstallerExecutor _installerExecutor;

        private KamuseDownloader _downloader;

        public GameDownloadInstaller(ILogHandler logHandler, IInstallerExecutorFactory installerExecutorFactory, IUpdateInfoChecker updateInfoChecker)
            : base(logHandler)
        {
            // The 2-second constant is kept as milliseconds, so _checkInstallationInterval is
            // 2000.
            _checkInstallationInterval = TimeSpan.FromSeconds(CheckInstallationIntervalSeconds).TotalMilliseconds;
            _installerExecutorFactory = installerExecutorFactory;
            _updateInfoChecker = updateInfoChecker;
        }

        /// <summary>
        /// Downloads the installer files the update server's full-download address lists (its
        /// download settings beside them) and runs the installer into the install folder.
        /// </summary>
        protected override async Task StartInstallAsync()
        {
            var info = await _updateInfoChecker.GetCompanyServiceInfoAsync(Game).ConfigureAwait(false);
            // The address list is split on semicolons, trimmed, and stripped of empty entries and
            // entries starting with "<". For example, "a.zip; ;<x>;b.zip" yields [a.zip, b.zip].
            var urls = info.FullDownloadUrl.Split(';').Select(x => x.Trim()).Where(x => x.Length > 0 && !x.StartsWith("<")).ToList();
            // Without a configured download path, files go to <temp>\Installer\<GameId>, one
            // folder per game.
            var downloadPath = string.IsNullOrEmpty(Game.DownloadPath) ? Path.Combine(Path.GetTempPath(), "Installer", GameId) : Game.DownloadPath;
            // This completion source turns the downloader's events into a single task that the
            // method can await.
            var downloaded = new TaskCompletionSource<bool>();
            _downloader = new KamuseDownloader(info.FullDownloadUrl);
            _downloader.DownloadEvent += (s, e) =>
            {
                switch (e)
                {
                    case DownloadProgressEventArgs progress:
                        ReportProgress(progress.Percent, GameServiceStatus.Downloading);
                        break;
                    case DownloadCompleteEventArgs _:
                        // TrySet* calls keep only the first outcome; any event after completion,
                        // error or stop changes nothing.
                        downloaded.TrySetResult(true);
                        break;
                    case DownloadErrorEventArgs error:
                        downloaded.TrySetException(new InstallException(error.DownloadError.Detail));
                        break;
                    case DownloadStopEventArgs _:
                        // After a stop, awaiting the task throws a cancellation exception, so the
                        // install phase is never reached.
                        downloaded.TrySetCanceled();
                        break;
                }
            };
            _downloader.Init(urls, downloadPath);
            _downloader.Start();
            // Awaiting here rethrows a download error as the InstallException set in the handler.
            await downloaded.Task.ConfigureAwait(false);

            ReportProgress(0, GameServiceStatus.Installing);
            // The installer is looked for in the download folder under the server's exe name, or
            // setup.exe when that name is empty.
            var installer = Path.Combine(downloadPath, string.IsNullOrEmpty(info.ExeFileName) ? DefaultInstallerFileName : info.ExeFileName);
            _installerExecutor = _installerExecutorFactory.Create(installer, InstallPath);
            // Each installer kind takes the target folder in its own form.
            var target = _installerExecutor is NsisInstallerExecutor ? $" /D={InstallPath}"
                : _installerExecutor is MsiInstallerExecutor ? $" TARGETDIR=\"{InstallPath}\"" : string.Empty;
            // A null server argument counts as empty. For example, "/S" with an NSIS executor
            // becomes "/S /D=<InstallPath>".
            var result = await _installerExecutor.ExecuteAsync((info.ExeArgument ?? string.Empty) + target).ConfigureAwait(false);
            // Even a successful run fails the install when the target folder does not exist
            // afterwards.
            if (result.ExecutionStatus != ExecutionStatus.Success || !Directory.Exists(InstallPath))
            {
                throw new InstallException($"The installer ended with {result.ExecutionStatus} ({result.ExitCode})");
            }

            // OnInstalled is reached only after both the download and the installer have
            // succeeded.
            OnInstalled();
        }

        protected override async Task CancelInstallAsync(bool clearAll)
        {
            // Either field may still be null if cancel arrives before that phase starts, so each
            // is checked first.
            _downloader?.Stop();
            if (_installerExecutor != null)
            {
                await _installerExecutor.ExitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Any install context is accepted; this override performs no checks.
        /// </summary>
        protected override void ValidateUserContext(GameInstallContext userContext)
        {
        }
    }
}
