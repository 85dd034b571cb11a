using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Formula.Core.Helpers;
using Formula.Infrastructure.ApplicationInsights;
using Formula.Storage;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.LogBackends
{
    public class AppInsightsWriteHandlerTests : IDisposable
    {
        private readonly string _appName = "ZalvoMexTest-" + Guid.NewGuid().ToString("N");
        private readonly FileStorageService _storage = new FileStorageService(ProgramLog.Handler);

        public AppInsightsWriteHandlerTests()
        {
            _storage.OpenStorage(_appName);
        }

        public void Dispose()
        {
            _storage.Dispose();
            Directory.Delete(DirectoryHelper.GetLocalAppDataPath(_appName), true);
            Directory.Delete(DirectoryHelper.GetAppDataPath(_appName), true);
        }

        internal static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                Thread.Sleep(20);
            }
        }

        private bool Stored(string key)
        {
            try
            {
                _storage.GetObjectSync<object>(key);
                return true;
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
        }

        [Fact]
        public void Exceptions_are_dropped_once_one_type_passes_fifty_and_the_counts_survive_a_restart()
        {
            // Counts left from an earlier window are dropped when the handler loads them.
            _storage.AddOrUpdateObjectSync("BackOffDateTimeKey", DateTime.UtcNow.AddDays(-3));
            _storage.AddOrUpdateObjectSync("AppInsightsExceptionCount", new Dictionary<string, int> { ["system.formatexception"] = 40 });
            using (var handler = new AppInsightsWriteHandler(_storage, ProgramLog.Handler))
            {
                // Loading runs in the background and ends by deleting the stale entries.
                WaitFor(() => !Stored("BackOffDateTimeKey") && !Stored("AppInsightsExceptionCount"));
                for (var i = 0; i < 50; i++)
                {
                    Assert.False(handler.IsExceedExceptionLimit(new InvalidOperationException()));
                }

                Assert.False(handler.IsExceedExceptionLimit(null));
                Assert.False(handler.IsBackOff);
                Assert.True(handler.IsExceedExceptionLimit(new InvalidOperationException()));
                // The limit is checked against the highest count, so other types are dropped too.
                Assert.True(handler.IsExceedExceptionLimit(new ArgumentException()));
                Assert.True(handler.IsBackOff);
                Assert.Equal(51, handler.TrackException["system.invalidoperationexception"]);
                Assert.False(handler.TrackException.ContainsKey("system.formatexception"));
            }

            // Read only: a default stored while the handler's writes are still queued could land after them.
            WaitFor(() => Stored("AppInsightsExceptionCount")
                          && _storage.GetObjectSync<Dictionary<string, int>>("AppInsightsExceptionCount").TryGetValue("system.invalidoperationexception", out var n) && n == 51);
            WaitFor(() => Stored("BackOffDateTimeKey"));

            using (var restarted = new AppInsightsWriteHandler(_storage, ProgramLog.Handler))
            {
                WaitFor(() => restarted.IsBackOff && restarted.TrackException.ContainsKey("system.argumentexception"));
                Assert.True(restarted.IsExceedExceptionLimit(new FormatException()));
            }
        }
    }
}
