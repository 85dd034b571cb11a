using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Formula.Install.Downloaders;
using Formula.Install.Events;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Install
{
    public class KamuseDownloaderTests
    {
        private static readonly string Content = new string('k', 10000);

        /// <summary>A file server on 127.0.0.1 that honours "Range: bytes=N-".</summary>
        private static (int, string) Serve(ReceivedRequest request)
        {
            var range = request.Headers["Range"];
            return range == null ? (200, Content) : (206, Content.Substring(int.Parse(range.Substring(6).TrimEnd('-'))));
        }

        [Fact]
        public async Task Start_pause_resume_and_stop_one_file()
        {
            var dir = Path.Combine(Path.GetTempPath(), "kam-" + Guid.NewGuid().ToString("N"));
            var file = Path.Combine(dir, "client.bin");
            var events = new BlockingCollection<DownloadEventArgs>();
            var pauseOnProgress = 1;
            using (var server = new LocalHttpServer(Serve))
            {
                var downloader = new KamuseDownloader("<kamuse config_name=\"game\" account_name=\"player\" />");
                downloader.DownloadEvent += (s, e) =>
                {
                    events.Add(e);
                    if (e is DownloadProgressEventArgs && Interlocked.Exchange(ref pauseOnProgress, 0) == 1)
                        downloader.Pause();
                };
                Task<T> Next<T>() where T : DownloadEventArgs => Task.Run(() =>
                {
                    while (events.TryTake(out var e, TimeSpan.FromSeconds(20)))
                        if (e is T found)
                            return found;
                    throw new TimeoutException(typeof(T).Name);
                });

                downloader.Init(new[] { server.BaseUri + "/files/client.bin" }, dir);
                downloader.Start();
                Assert.Equal(10000d, (await Next<DownloadPrepareEventArgs>()).TotalDownloadSize);
                var paused = await Next<DownloadProgressEventArgs>();
                Assert.Equal((int)(paused.CurrentDownloadSize * 100 / 10000), paused.Percent);
                await Next<DownloadStopEventArgs>();
                Assert.Equal(DownloadState.Pause, downloader.DownloadState);
                Assert.False(File.Exists(file));

                downloader.Resume();
                await Next<DownloadCompleteEventArgs>();
                Assert.Equal(DownloadState.Complete, downloader.DownloadState);
                Assert.Equal(Content, File.ReadAllText(file));

                downloader.Stop();
                await Next<DownloadStopEventArgs>();
                Assert.Equal(DownloadState.Stop, downloader.DownloadState);
            }
            Directory.Delete(dir, true);
        }
    }
}
