using System;
using System.IO;
using Formula.Core.Helpers;
using Formula.Services.Platform.Data.Contents;
using Formula.Storage;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services1
{
    public class SpecialTooltipServiceTests : IDisposable
    {
        private readonly string _appName = "svc1-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            foreach (var path in new[] { DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        private static SpecialTooltipContentInfo Tooltip(bool show, int day) =>
            new SpecialTooltipContentInfo { Property = new SpecialTooltipItem { Show = show, Version = new DateTime(2024, 1, day) } };

        [Fact]
        public void Tooltip_version_is_offered_until_shown_today()
        {
            using (var storage = new FileStorageService(ProgramLog.Handler))
            {
                storage.OpenStorage(_appName);
                var service = new SpecialTooltipService(ProgramLog.Handler, storage);
                var first = Tooltip(true, 5);

                service.UpdateSpecialTooltipInfo(first);
                Assert.Same(first, service.ContentInfo);
                service.SetSpecialTooltipVersionToLocal(first);
                service.UpdateSpecialTooltipInfo(first);
                Assert.Null(service.ContentInfo);

                var newer = Tooltip(true, 6);
                service.UpdateSpecialTooltipInfo(newer);
                Assert.Same(newer, service.ContentInfo);
                service.Reset();
                Assert.Null(service.ContentInfo);
                service.UpdateSpecialTooltipInfo(Tooltip(false, 7));
                Assert.Null(service.ContentInfo);
            }
        }
    }
}
