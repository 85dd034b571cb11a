// Stand-in for Kamuse.SDK.NetStandard (the maker's P2P/CDN download engine), with the members its
// callers use. A job downloads its files over plain HTTP into "<name>.gdx" and renames each when
// done; a job started with SetResumeAsk over a partial file asks OnJobRequestResume, and SetResume
// makes it continue with a Range request. Events are raised on the job's worker thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace Kamuse.SDK.NetStandard
{
    public enum eGDX_RESULT
    {
        GDX_RTN_OK = 0,
        GDX_RTN_FAIL = 1,
    }

    public enum eGDX_DOWNLOAD_TYPE
    {
        GDX_DOWNLOAD_TYPE_DEFAULT = 0,
    }

    public enum eGDX_MULTI_URL_TYPE
    {
        GDX_MULTI_URL_TYPE_ORDER = 0,
    }

    public enum eGDX_ERROR_TYPE
    {
        GDX_ERROR_NETWORK = 1,
        GDX_ERROR_FILE = 2,
    }

    public struct ST_GDX_JOB_INITIALIZE { public long TotalSize; }
    public struct ST_GDX_JOB_PROGRESSEX { public long FileRecvSize; public int Percent; }
    public struct ST_GDX_JOB_ERROR { public eGDX_ERROR_TYPE ErrorType; public string DetailInfo; }
    public struct ST_GDX_JOB_COMPLETE { public long TotalSize; }
    public struct ST_GDX_JOB_FILE_COMPLETE { public string FilePath; }
    public struct ST_GDX_DOWNLOAD_DATA { }
    public struct ST_GDX_DOWNLOAD_DATA_PROGRESS { }
    public struct ST_GDX_ENGINE_UPDATE_INITIALIZE { }
    public struct ST_GDX_ENGINE_UPDATE_PROGRESS { }

    public delegate void GdxNotify();
    public delegate void GdxJobNotify(int job);
    public delegate void GdxSizeNotify(long totalSize);
    public delegate void GdxDataNotify<T>(ref T data);
    public delegate void GdxJobDataNotify<T>(int job, ref T data);

    public static class GridDownload
    {
        private static readonly ConcurrentDictionary<int, Job> Jobs = new ConcurrentDictionary<int, Job>();
        private static readonly ConcurrentQueue<string> SizeCheckUrls = new ConcurrentQueue<string>();
        private static int _lastJob;
        private static bool _initialized;

        // The engine's own update and data download are not part of this stand-in; these are never raised.
        public static event GdxDataNotify<ST_GDX_ENGINE_UPDATE_INITIALIZE> OnEngineUpdateInitialized;
        public static event GdxNotify OnEngineUpdateCompleted;
        public static event GdxDataNotify<ST_GDX_ENGINE_UPDATE_PROGRESS> OnEngineUpdateProgress;
        public static event GdxNotify OnEngineUpdateCreateDirFailed;
        public static event GdxNotify OnEngineUpdateFailed;
        public static event GdxDataNotify<ST_GDX_DOWNLOAD_DATA_PROGRESS> OnDataDownloadProgress;
        public static event GdxDataNotify<ST_GDX_DOWNLOAD_DATA> OnDataDownloadCompleted;
        public static event GdxNotify OnDataDownloadFailed;

        public static event GdxSizeNotify OnFileSizeCheckCompleted;
        public static event GdxNotify OnFileSizeCheckFailed;
        public static event GdxJobDataNotify<ST_GDX_JOB_INITIALIZE> OnJobInitialized;
        public static event GdxJobDataNotify<ST_GDX_JOB_PROGRESSEX> OnJobProgress;
        public static event GdxJobDataNotify<ST_GDX_JOB_COMPLETE> OnJobCompleted;
        public static event GdxJobDataNotify<ST_GDX_JOB_FILE_COMPLETE> OnJobFileCompleted;
        public static event GdxJobDataNotify<ST_GDX_JOB_ERROR> OnJobError;
        public static event GdxJobNotify OnJobRequestResume;

        public static eGDX_RESULT Initailize()
        {
            _initialized = true;
            return eGDX_RESULT.GDX_RTN_OK;
        }

        /// <summary>The engine's config file: the stand-in has none to read.</summary>
        public static void SetConfig(string configName)
        {
        }

        public static eGDX_RESULT CreateJob(ref int job, string jobName, string accountName)
        {
            if (!_initialized)
                return eGDX_RESULT.GDX_RTN_FAIL;
            job = Interlocked.Increment(ref _lastJob);
            Jobs[job] = new Job { Id = job };
            return eGDX_RESULT.GDX_RTN_OK;
        }

        public static eGDX_RESULT AddFile(int job, string url, string directory, string fileName, long size, eGDX_DOWNLOAD_TYPE downloadType, eGDX_MULTI_URL_TYPE multiUrlType)
        {
            if (!Jobs.TryGetValue(job, out var j))
                return eGDX_RESULT.GDX_RTN_FAIL;
            j.Files.Add(new JobFile { Url = url, Path = Path.Combine(directory, fileName) });
            return eGDX_RESULT.GDX_RTN_OK;
        }

        public static void SetResumeAsk(int job)
        {
            if (Jobs.TryGetValue(job, out var j))
                j.ResumeAsk = true;
        }

        public static void SetResume(int job, bool resume, bool keepFiles)
        {
            if (Jobs.TryGetValue(job, out var j))
                j.Resume = resume;
        }

        public static eGDX_RESULT StartJob(int job, bool autoRemove)
        {
            if (!Jobs.TryGetValue(job, out var j))
                return eGDX_RESULT.GDX_RTN_FAIL;
            j.Worker = new Thread(() => Run(j)) { IsBackground = true, Name = "GridDownload" };
            j.Worker.Start();
            return eGDX_RESULT.GDX_RTN_OK;
        }

        /// <summary>
        /// Stops the job, leaving its partial files for a later resume; from another thread this
        /// waits (60 s at most) for the job to end.
        /// </summary>
        public static void StopStop(int job)
        {
            if (!Jobs.TryRemove(job, out var j))
                return;
            j.Cancel = true;
            if (j.Worker != null && Thread.CurrentThread != j.Worker)
                j.Worker.Join(60000);
        }

        public static void AddFileSizeCheck(string url) => SizeCheckUrls.Enqueue(url);

        public static void StartFileSizeCheck()
        {
            var urls = new List<string>();
            while (SizeCheckUrls.TryDequeue(out var url))
                urls.Add(url);
            new Thread(() =>
            {
                try
                {
                    long total = 0;
                    foreach (var url in urls)
                        using (var response = Open(url, 0))
                            total += response.ContentLength;
                    OnFileSizeCheckCompleted?.Invoke(total);
                }
                catch (Exception)
                {
                    OnFileSizeCheckFailed?.Invoke();
                }
            }) { IsBackground = true }.Start();
        }

        private static HttpWebResponse Open(string url, long from)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            request.Timeout = 60000;
            request.ReadWriteTimeout = 60000;
            if (from > 0)
                request.AddRange(from);
            return (HttpWebResponse)request.GetResponse();
        }

        private static void Run(Job job)
        {
            var id = job.Id;
            try
            {
                if (job.ResumeAsk && job.Files.Any(f => File.Exists(f.Path + ".gdx")))
                    OnJobRequestResume?.Invoke(id);

                long total = 0;
                foreach (var file in job.Files)
                    using (var response = Open(file.Url, 0))
                        total += file.Size = response.ContentLength;
                var init = new ST_GDX_JOB_INITIALIZE { TotalSize = total };
                OnJobInitialized?.Invoke(id, ref init);

                long received = 0;
                var buffer = new byte[4096];
                foreach (var file in job.Files)
                {
                    var part = file.Path + ".gdx";
                    var from = job.Resume && File.Exists(part) ? new FileInfo(part).Length : 0;
                    Directory.CreateDirectory(Path.GetDirectoryName(file.Path));
                    using (var response = Open(file.Url, from))
                    {
                        // A server that ignores the range sends the whole file again.
                        if (response.StatusCode != HttpStatusCode.PartialContent)
                            from = 0;
                        received += from;
                        using (var input = response.GetResponseStream())
                        using (var output = new FileStream(part, from > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write))
                        {
                            int read;
                            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                output.Write(buffer, 0, read);
                                received += read;
                                var progress = new ST_GDX_JOB_PROGRESSEX { FileRecvSize = received, Percent = total > 0 ? (int)(received * 100 / total) : 0 };
                                OnJobProgress?.Invoke(id, ref progress);
                                if (job.Cancel)
                                    return;
                            }
                        }
                    }

                    if (File.Exists(file.Path))
                        File.Delete(file.Path);
                    File.Move(part, file.Path);
                    var fileComplete = new ST_GDX_JOB_FILE_COMPLETE { FilePath = file.Path };
                    OnJobFileCompleted?.Invoke(id, ref fileComplete);
                }

                var complete = new ST_GDX_JOB_COMPLETE { TotalSize = total };
                OnJobCompleted?.Invoke(id, ref complete);
            }
            catch (Exception e)
            {
                if (job.Cancel)
                    return;
                var error = new ST_GDX_JOB_ERROR { ErrorType = e is WebException ? eGDX_ERROR_TYPE.GDX_ERROR_NETWORK : eGDX_ERROR_TYPE.GDX_ERROR_FILE, DetailInfo = e.Message };
                OnJobError?.Invoke(id, ref error);
            }
            finally
            {
                Jobs.TryRemove(id, out _);
            }
        }

        private sealed class Job
        {
            public int Id;
            public bool ResumeAsk, Resume;
            public volatile bool Cancel;
            public Thread Worker;
            public readonly List<JobFile> Files = new List<JobFile>();
        }

        private sealed class JobFile
        {
            public string Url, Path;
            public long Size;
        }
    }
}
