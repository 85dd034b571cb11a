// Stand-in for TinyUpdater.NET (the maker's wrapper of the native update engine), with the members its
// callers use. It talks plain HTTP to the update server at the address it is given:
//   GET {address}/{gameId}/manifest   "version N" (and "mode M", the update mode) then one "file <path> <size> <md5>" line per file
//   GET {address}/{gameId}/installer  the same format, listing the installer files
//   GET {address}/{gameId}/files/<path>  one file
//   GET {address}/{gameId}/service    "key=value" lines filling CompanyServiceInfo
// Start, CheckFiles and DownloadInstaller run the job on a worker thread and report through the
// callbacks; the version reached is kept in "<gameId>.version" in the game folder.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace TinyUpdater.NET
{
    public static class USNativeMethods
    {
        public const uint UpdateServerError = 2;
        public const uint DownloadError = 6;
        public const uint CheckHashError = 47;

        private static readonly ConcurrentDictionary<long, Engine> Engines = new ConcurrentDictionary<long, Engine>();
        private static long _lastId;

        public struct CompanyServiceInfo
        {
            public byte[] exeFileName;
            public char[] exeArgument;
            public char[] gameArgument;
            public char[] gameLanguagePack;
            public uint updateMethodCode;
            public uint exeEnableFlag;
            public uint globalVersion;
            public char[] fullDownloadUrl;
            public uint fullDownloadType;
            public char[] fullDownloadSize;
            public char[] fullDownloadVersion;
            public char[] message;
            public bool success;
        }

        public static nint Create()
        {
            var id = Interlocked.Increment(ref _lastId);
            Engines[id] = new Engine();
            return (nint)id;
        }

        public static void GetCompanyServiceInfo(nint id, ref CompanyServiceInfo info, string address, string gameId, uint companyId)
            => GetCompanyServiceInfo(ref info, address, gameId, companyId);

        public static void GetCompanyServiceInfo(ref CompanyServiceInfo info, string address, string gameId, uint companyId)
        {
            info = new CompanyServiceInfo { exeFileName = new byte[0], exeArgument = new char[0], gameArgument = new char[0], gameLanguagePack = new char[0], fullDownloadUrl = new char[0], fullDownloadSize = new char[0], fullDownloadVersion = new char[0], message = new char[0] };
            try
            {
                var values = GetText(address, gameId, "service").Split('\n').Select(l => l.TrimEnd('\r').Split(new[] { '=' }, 2))
                    .Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1]);
                string Text(string key) => values.TryGetValue(key, out var v) ? v : string.Empty;
                uint Number(string key) => uint.TryParse(Text(key), out var n) ? n : 0U;
                info.exeFileName = Encoding.UTF8.GetBytes(Text("exeFileName"));
                info.exeArgument = Text("exeArgument").ToCharArray();
                info.gameArgument = Text("gameArgument").ToCharArray();
                info.gameLanguagePack = Text("gameLanguagePack").ToCharArray();
                info.updateMethodCode = Number("updateMethodCode");
                info.exeEnableFlag = Number("exeEnableFlag");
                info.globalVersion = Number("globalVersion");
                info.fullDownloadUrl = Text("fullDownloadUrl").ToCharArray();
                info.fullDownloadType = Number("fullDownloadType");
                info.fullDownloadSize = Text("fullDownloadSize").ToCharArray();
                info.fullDownloadVersion = Text("fullDownloadVersion").ToCharArray();
                info.success = true;
            }
            catch (Exception e)
            {
                info.message = e.Message.ToCharArray();
                info.success = false;
            }
        }

        public static uint GetLocalVersion(string targetDirectory, string gameId)
        {
            var file = VersionFile(targetDirectory, gameId);
            return File.Exists(file) && uint.TryParse(File.ReadAllText(file).Trim(), out var version) ? version : 0U;
        }

        public static bool CheckLatestVersion(nint id, string address, string gameId, uint companyId, string targetDirectory, bool hashCheck, uint forceGlobalVersion)
            => CheckLatestVersion(address, gameId, companyId, targetDirectory, hashCheck, forceGlobalVersion);

        /// <summary>
        /// True when the local version is the server's (or the forced) version and, with hashCheck,
        /// every file matches; false also when the server cannot be read.
        /// </summary>
        public static bool CheckLatestVersion(string address, string gameId, uint companyId, string targetDirectory, bool hashCheck, uint forceGlobalVersion)
        {
            try
            {
                var manifest = Manifest.Read(address, gameId, "manifest");
                var target = forceGlobalVersion != 0 ? forceGlobalVersion : manifest.Version;
                return GetLocalVersion(targetDirectory, gameId) == target && (!hashCheck || manifest.Files.All(f => f.Matches(targetDirectory)));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CheckFilesHash(string address, string gameId, uint companyId, string targetDirectory, uint flag)
            => CheckFilesHash(0, address, gameId, companyId, targetDirectory, null, flag) == 0U;

        /// <summary>
        /// 0 when every file (under path, when given) matches the server's hash, 47 on a mismatch, 2
        /// when the server cannot be read.
        /// </summary>
        public static uint CheckFilesHash(nint id, string address, string gameId, uint companyId, string targetDirectory, string path, uint flag)
        {
            try
            {
                var prefix = (path ?? string.Empty).Replace('\\', '/').Trim('/');
                var files = Manifest.Read(address, gameId, "manifest").Files.Where(f => prefix.Length == 0 || f.Path == prefix || f.Path.StartsWith(prefix + "/"));
                return files.All(f => f.Matches(targetDirectory)) ? 0U : CheckHashError;
            }
            catch (Exception)
            {
                return UpdateServerError;
            }
        }

        public static bool CheckSelectedFolders(nint id, string address, string gameId, uint companyId, string targetDirectory, string selectFolders)
            => CheckSelectedFolders(gameId, targetDirectory, selectFolders);

        /// <summary>
        /// True when every selected folder (separated by ';' or ',') is present in the game folder.
        /// </summary>
        public static bool CheckSelectedFolders(string gameId, string targetDirectory, string selectFolders)
        {
            return (selectFolders ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .All(folder => Directory.Exists(Path.Combine(targetDirectory, folder.Trim())));
        }

        public static bool CheckFiles(nint id, string address, string gameId, uint companyId, string targetDirectory, int networkThreadCount, int localFileThreadCount, string selectFolders, int downloadSpeed, string signedUrl, string countryCode, string gameCode, string sessionId, string userId,
            USNativeHandler.CheckLocalFileHandler checkLocalFile, USNativeHandler.UpdateInfoHandler updateInfo, USNativeHandler.DownloadByteHandler downloadByte, USNativeHandler.DownloadFileNameHandler downloadFileName, USNativeHandler.ErrorHandler error, USNativeHandler.JobStateHandler jobState, USNativeHandler.LogHandler log, USNativeHandler.ProgressHandler progress, USNativeHandler.UpdateTargetHandler updateTarget, USNativeHandler.FileCheckProgressHandler fileCheckProgress, USNativeHandler.UpdateModeHandler updateMode, USNativeHandler.PausedHandler paused, USNativeHandler.FinishedWithIPHandler finished)
        {
            var job = new Job { Address = address, GameId = gameId, Directory = targetDirectory, ManifestName = "manifest", Mode = 4, WriteVersion = true, CheckLocalFile = checkLocalFile, UpdateInfo = updateInfo, DownloadByte = downloadByte, DownloadFileName = downloadFileName, Error = error, JobState = jobState, Log = log, Progress = progress, UpdateTarget = updateTarget, FileCheckProgress = fileCheckProgress, UpdateMode = updateMode, Paused = paused, Finished = finished };
            return Launch(id, job);
        }

        public static bool Start(nint id, string address, string gameId, uint companyId, string targetDirectory, int networkThreadCount, int localFileThreadCount, bool isForceUpdate, string selectFolders, int downloadSpeed, string signedUrl, string countryCode, string gameCode, string sessionId, string userId,
            USNativeHandler.CheckLocalFileHandler checkLocalFile, USNativeHandler.UpdateInfoHandler updateInfo, USNativeHandler.DownloadByteHandler downloadByte, USNativeHandler.DownloadFileNameHandler downloadFileName, USNativeHandler.ErrorHandler error, USNativeHandler.JobStateHandler jobState, USNativeHandler.LogHandler log, USNativeHandler.ProgressHandler progress, USNativeHandler.UpdateTargetHandler updateTarget, USNativeHandler.FileCheckProgressHandler fileCheckProgress, USNativeHandler.UpdateModeHandler updateMode, USNativeHandler.LevelInfoHandler levelInfo, USNativeHandler.CompletedLevelHandler completedLevel, USNativeHandler.PausedHandler paused, USNativeHandler.FinishedWithIPHandler finished)
        {
            var job = new Job { Address = address, GameId = gameId, Directory = targetDirectory, ManifestName = "manifest", Mode = 2, Force = isForceUpdate, SkipWhenLatest = true, WriteVersion = true, CheckLocalFile = checkLocalFile, UpdateInfo = updateInfo, DownloadByte = downloadByte, DownloadFileName = downloadFileName, Error = error, JobState = jobState, Log = log, Progress = progress, UpdateTarget = updateTarget, FileCheckProgress = fileCheckProgress, UpdateMode = updateMode, LevelInfo = levelInfo, CompletedLevel = completedLevel, Paused = paused, Finished = finished };
            return Launch(id, job);
        }

        public static bool DownloadInstaller(nint id, string address, string gameId, uint companyId, string targetDirectory, bool relayDownload,
            USNativeHandler.UpdateInfoHandler updateInfo, USNativeHandler.DownloadByteHandler downloadByte, USNativeHandler.DownloadFileNameHandler downloadFileName, USNativeHandler.ErrorHandler error, USNativeHandler.LogHandler log, USNativeHandler.ProgressHandler progress, USNativeHandler.FinishedWithIPHandler finished)
        {
            var job = new Job { Address = address, GameId = gameId, Directory = targetDirectory, ManifestName = "installer", UpdateInfo = updateInfo, DownloadByte = downloadByte, DownloadFileName = downloadFileName, Error = error, Log = log, Progress = progress, Finished = finished };
            return Launch(id, job);
        }

        public static bool Pause(nint id) => Engines.TryGetValue(id, out var engine) && engine.Pause();

        public static bool Resume(nint id) => Engines.TryGetValue(id, out var engine) && engine.Resume();

        public static bool Stop(nint id, USNativeHandler.StoppedHandler stopped) => Engines.TryGetValue(id, out var engine) && engine.Stop(stopped);

        public static bool Close(nint id, USNativeHandler.ClosedHandler closed)
        {
            if (!Engines.TryRemove(id, out var engine))
                return false;
            engine.Stop(null);
            closed?.Invoke();
            return true;
        }

        private static bool Launch(nint id, Job job)
        {
            if (string.IsNullOrEmpty(job.Address) || string.IsNullOrEmpty(job.GameId) || string.IsNullOrEmpty(job.Directory))
                return false;
            return Engines.TryGetValue(id, out var engine) && engine.Launch(job);
        }

        internal static string Url(string address, string gameId, string name)
            => (address.Contains("://") ? address : "http://" + address).TrimEnd('/') + "/" + Uri.EscapeDataString(gameId) + "/" + name;

        internal static HttpWebResponse Open(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            request.Timeout = 60000;
            request.ReadWriteTimeout = 60000;
            return (HttpWebResponse)request.GetResponse();
        }

        internal static string GetText(string address, string gameId, string name)
        {
            using (var response = Open(Url(address, gameId, name)))
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        internal static string VersionFile(string targetDirectory, string gameId) => Path.Combine(targetDirectory, gameId + ".version");
    }

    internal sealed class Manifest
    {
        public uint Version, Mode;
        public List<ManifestFile> Files = new List<ManifestFile>();

        public static Manifest Read(string address, string gameId, string name)
        {
            var manifest = new Manifest();
            foreach (var parts in USNativeMethods.GetText(address, gameId, name).Split('\n').Select(l => l.Trim().Split(' ')))
            {
                if (parts[0] == "version")
                    manifest.Version = uint.Parse(parts[1]);
                else if (parts[0] == "mode")
                    manifest.Mode = uint.Parse(parts[1]);
                else if (parts[0] == "file" && parts.Length == 4)
                    manifest.Files.Add(new ManifestFile { Path = parts[1], Size = ulong.Parse(parts[2]), Md5 = parts[3].ToLowerInvariant() });
            }
            return manifest;
        }
    }

    internal sealed class ManifestFile
    {
        public string Path;
        public ulong Size;
        public string Md5;

        public string LocalPath(string directory) => System.IO.Path.Combine(directory, Path.Replace('/', System.IO.Path.DirectorySeparatorChar));

        public bool Matches(string directory)
        {
            var file = LocalPath(directory);
            return File.Exists(file) && Hash(file) == Md5;
        }

        public static string Hash(string file)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(file))
                return string.Concat(md5.ComputeHash(stream).Select(b => b.ToString("x2")));
        }
    }

    /// <summary>
    /// One run of the engine and the callbacks it reports through; a null callback is skipped.
    /// </summary>
    internal sealed class Job
    {
        public string Address, GameId, Directory, ManifestName;
        public uint Mode;
        public bool Force, SkipWhenLatest, WriteVersion;
        public USNativeHandler.CheckLocalFileHandler CheckLocalFile;
        public USNativeHandler.UpdateInfoHandler UpdateInfo;
        public USNativeHandler.DownloadByteHandler DownloadByte;
        public USNativeHandler.DownloadFileNameHandler DownloadFileName;
        public USNativeHandler.ErrorHandler Error;
        public USNativeHandler.JobStateHandler JobState;
        public USNativeHandler.LogHandler Log;
        public USNativeHandler.ProgressHandler Progress;
        public USNativeHandler.UpdateTargetHandler UpdateTarget;
        public USNativeHandler.FileCheckProgressHandler FileCheckProgress;
        public USNativeHandler.UpdateModeHandler UpdateMode;
        public USNativeHandler.LevelInfoHandler LevelInfo;
        public USNativeHandler.CompletedLevelHandler CompletedLevel;
        public USNativeHandler.PausedHandler Paused;
        public USNativeHandler.FinishedWithIPHandler Finished;
    }

    /// <summary>
    /// One native updater instance: at most one job at a time on its own worker thread, which can be
    /// paused between chunks and stopped.
    /// </summary>
    internal sealed class Engine
    {
        private const int ChunkSize = 4096;
        // Each pause has an event of its own, which its resume sets: a worker still waking from a
        // resume sees the pause that follows at once.
        private volatile ManualResetEventSlim _running = new ManualResetEventSlim(true);
        private Thread _worker;
        private volatile bool _cancel;
        private volatile bool _ending;
        private USNativeHandler.StoppedHandler _stopped;

        private bool Busy => _worker != null && _worker.IsAlive;

        public bool Launch(Job job)
        {
            lock (this)
            {
                // A worker that has already reported its end may still be leaving; wait for it.
                if (Busy && (!_ending || !_worker.Join(10000)))
                    return false;
                _cancel = false;
                _ending = false;
                _stopped = null;
                _running.Set();
                _worker = new Thread(() => Run(job)) { IsBackground = true, Name = "TinyUpdater" };
                _worker.Start();
                return true;
            }
        }

        public bool Pause()
        {
            if (!Busy)
                return false;
            if (_running.IsSet)
                _running = new ManualResetEventSlim();
            return true;
        }

        public bool Resume()
        {
            if (!Busy)
                return false;
            _running.Set();
            return true;
        }

        /// <summary>
        /// From another thread this waits (10 s at most) for the worker to leave the job, then calls
        /// stopped; from a callback on the worker, the worker calls it as it leaves.
        /// </summary>
        public bool Stop(USNativeHandler.StoppedHandler stopped)
        {
            var worker = _worker;
            if (!Busy)
                return false;
            _cancel = true;
            _running.Set();
            if (Thread.CurrentThread == worker)
            {
                _stopped = stopped;
                return true;
            }
            worker.Join(10000);
            stopped?.Invoke();
            return true;
        }

        private bool Continue(Job job)
        {
            for (var running = _running; !running.IsSet && !_cancel; running = _running)
            {
                job.Paused?.Invoke();
                running.Wait();
            }
            return !_cancel;
        }

        private void Run(Job job)
        {
            try
            {
                if (RunJob(job))
                {
                    _ending = true;
                    job.JobState?.Invoke(0);
                    var host = new Uri(USNativeMethods.Url(job.Address, job.GameId, string.Empty)).Host;
                    job.Finished?.Invoke(string.Join(";", Dns.GetHostAddresses(host).Select(a => a.ToString())));
                }
            }
            catch (Exception e)
            {
                _ending = true;
                job.Error?.Invoke(USNativeMethods.DownloadError, "Reason: " + Clean(e.Message));
            }
            finally
            {
                if (_cancel)
                    _stopped?.Invoke();
            }
        }

        /// <summary>
        /// False when the job ended early: stopped, or an error already reported.
        /// </summary>
        private bool RunJob(Job job)
        {
            job.JobState?.Invoke(1);
            job.Log?.Invoke(2, "Job started. Server: " + job.Address + ", GameId: " + job.GameId);
            Manifest manifest;
            try
            {
                manifest = Manifest.Read(job.Address, job.GameId, job.ManifestName);
            }
            catch (Exception e)
            {
                _ending = true;
                job.Error?.Invoke(USNativeMethods.UpdateServerError, "Reason: " + Clean(e.Message) + ", Error: " + USNativeMethods.UpdateServerError);
                return false;
            }

            var localVersion = USNativeMethods.GetLocalVersion(job.Directory, job.GameId);
            if (job.CheckLocalFile != null && !job.CheckLocalFile(localVersion))
                return true;
            var target = job.UpdateTarget?.Invoke(manifest.Version, manifest.Version) ?? manifest.Version;
            // An update runs in the mode its manifest names, if any; in level mode each file is a level.
            var mode = job.CompletedLevel != null && manifest.Mode != 0 ? manifest.Mode : job.Mode;
            job.UpdateMode?.Invoke(mode);

            var files = new List<ManifestFile>();
            if (!(job.SkipWhenLatest && !job.Force && localVersion == target))
            {
                for (var i = 0; i < manifest.Files.Count; i++)
                {
                    if (!Continue(job))
                        return false;
                    if (job.Force || !manifest.Files[i].Matches(job.Directory))
                        files.Add(manifest.Files[i]);
                    job.FileCheckProgress?.Invoke((ulong)i + 1, (ulong)manifest.Files.Count);
                }
            }

            var total = (ulong)files.Sum(f => (decimal)f.Size);
            job.LevelInfo?.Invoke((uint)files.Count, total);
            job.UpdateInfo?.Invoke((uint)files.Count, total);
            ulong updated = 0;
            uint count = 0;
            var buffer = new byte[ChunkSize];
            foreach (var file in files)
            {
                job.DownloadFileName?.Invoke(file.Path);
                var url = USNativeMethods.Url(job.Address, job.GameId, "files/" + file.Path);
                var localPath = file.LocalPath(job.Directory);
                try
                {
                    System.IO.Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                    using (var response = USNativeMethods.Open(url))
                    using (var input = response.GetResponseStream())
                    using (var output = new FileStream(localPath, FileMode.Create, FileAccess.Write))
                    {
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, read);
                            updated += (ulong)read;
                            job.DownloadByte?.Invoke((uint)read);
                            job.Progress?.Invoke(updated, total, count);
                            if (!Continue(job))
                                return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    var code = (e as WebException)?.Response is HttpWebResponse http ? (int)http.StatusCode : 0;
                    _ending = true;
                    job.Error?.Invoke(USNativeMethods.DownloadError, "Couldn't download file: " + url + ", Http Response Code: " + code + ", Reason: " + Clean(e.Message));
                    return false;
                }

                if (!file.Matches(job.Directory))
                {
                    _ending = true;
                    job.Error?.Invoke(USNativeMethods.CheckHashError, "Reason: hash mismatch " + file.Path + ", origin: " + file.Md5 + ", curlmem: " + ManifestFile.Hash(localPath));
                    return false;
                }

                job.Progress?.Invoke(updated, total, ++count);
                if (mode == 5)
                    job.CompletedLevel?.Invoke(count);
            }

            job.CompletedLevel?.Invoke(1);
            if (job.WriteVersion)
                File.WriteAllText(USNativeMethods.VersionFile(job.Directory, job.GameId), target.ToString());
            return true;
        }

        /// <summary>
        /// The error text is a comma-separated list of "Key: value" pairs, so commas are taken out of
        /// free text.
        /// </summary>
        private static string Clean(string text) => (text ?? string.Empty).Replace(',', ' ');
    }
}
