using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Core;
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Core.Types;
using Xunit;

namespace ZalvoMex.Tests.Core
{
    public class CoreHelperTests
    {
        [Fact]
        public async Task AsyncLock_admits_one_holder_and_a_second_dispose_does_not_release_twice()
        {
            using (var asyncLock = new AsyncLock())
            {
                var first = await asyncLock.LockAsync();
                var second = asyncLock.LockAsync();
                Assert.False(second.IsCompleted);

                first.Dispose();
                var secondHandle = await second.WithTimeout(TimeSpan.FromSeconds(20));
                first.Dispose();

                var third = asyncLock.LockAsync();
                Assert.False(third.IsCompleted);
                secondHandle.Dispose();
                (await third.WithTimeout(TimeSpan.FromSeconds(20))).Dispose();
            }
        }

        [Fact]
        public async Task WithTimeout_cancels_a_task_that_runs_too_long_and_passes_on_one_that_finishes()
        {
            var timedOut = new TaskCompletionSource<int>().Task.WithTimeout(TimeSpan.FromMilliseconds(50));
            Assert.Same(timedOut, await Task.WhenAny(timedOut, Task.Delay(TimeSpan.FromSeconds(20))));
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => timedOut);

            Assert.Equal(7, await Task.FromResult(7).WithTimeout(TimeSpan.FromSeconds(5)));

            var faulted = Task.FromException<int>(new InvalidOperationException("x"));
            await Assert.ThrowsAsync<InvalidOperationException>(() => faulted.WithTimeout(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public async Task Untyped_WithTimeout_completes_even_when_the_task_faults()
        {
            await Task.FromException(new InvalidOperationException()).WithTimeout(TimeSpan.FromSeconds(5));
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Task.Delay(5000).WithTimeout(TimeSpan.FromMilliseconds(50)));
        }

        [Fact]
        public void DeleteDirectory_keeps_matching_files_and_removes_emptied_folders()
        {
            var root = Path.Combine(Path.GetTempPath(), "core-dir-" + Guid.NewGuid().ToString("N"));
            try
            {
                Assert.True(DirectoryHelper.CreateDirectoryWithFile(Path.Combine(root, "keep", "a.dll")));
                Assert.True(DirectoryHelper.CreateDirectoryWithFile(Path.Combine(root, "drop", "sub", "b.txt")));

                var kept = DirectoryHelper.DeleteDirectory(root, @".*\.dll$");

                Assert.Equal(new[] { Path.Combine(root, "keep", "a.dll") }, kept);
                Assert.False(Directory.Exists(Path.Combine(root, "drop")));
                Assert.True(Directory.Exists(root));
            }
            finally
            {
                DirectoryHelper.DeleteDirectory(root);
            }
        }

        [Fact]
        public void GetRelativePath_treats_an_extensionless_base_as_a_folder()
        {
            var sep = Path.DirectorySeparatorChar;
            var root = Path.GetTempPath().TrimEnd(sep);
            var target = Path.Combine(root, "a", "b", "c d.txt");

            Assert.Equal($"b{sep}c d.txt", DirectoryHelper.GetRelativePath(Path.Combine(root, "a"), target));
            Assert.Equal($"b{sep}c d.txt", DirectoryHelper.GetRelativePath(Path.Combine(root, "a", "x.txt"), target));
            Assert.Throws<ArgumentNullException>(() => DirectoryHelper.GetRelativePath("", target));
        }

        [Fact]
        public void Windows_builds_map_to_their_release_through_the_version_ranges()
        {
            Assert.Equal(WindowsVersion.Windows10_22H2, new Version(10, 0, 19045).ConvertToWindowsVersion());
            Assert.Equal(WindowsVersion.Windows11_24H2, new Version(10, 0, 26100).ConvertToWindowsVersion());
            Assert.Equal(WindowsVersion.Windows7, new Version(6, 1).ConvertToWindowsVersion());
            Assert.Equal(WindowsVersion.Windows7, new Version(6, 1, 7601, 0).ConvertToWindowsVersion());
            Assert.Equal(WindowsVersion.Windows10_21H1, new Version(10, 0, 19043, 1237).ConvertToWindowsVersion());
            Assert.Equal(WindowsVersion.Windows10_1903, new Version(10, 0, 18362, 65535).ConvertToWindowsVersion());
            Assert.Null(new Version(5, 1).ConvertToWindowsVersion());

            Assert.Equal("Windows 11", ((WindowsVersion?)WindowsVersion.Windows11_23H2).GetOperatingSystemName());
            Assert.Equal("Unknown", ((WindowsVersion?)null).GetOperatingSystemName());
            Assert.True(WindowsVersion.Windows11.HasFlag(WindowsVersion.Windows11_25H2));
        }
    }
}
