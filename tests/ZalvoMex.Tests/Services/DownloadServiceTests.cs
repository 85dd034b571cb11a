using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services
{
    public class DownloadServiceTests
    {
        [Fact]
        public async Task Downloads_to_a_directory_under_the_address_name_and_fails_softly()
        {
            var dir = Path.Combine(Path.GetTempPath(), "svc1-dl-" + Guid.NewGuid().ToString("N"));
            var log = ProgramLog.Listen();
            using (var server = new LocalHttpServer(r => r.PathAndQuery.StartsWith("/files/banner.png") ? (200, "image-bytes") : (404, "")))
            {
                var service = new DownloadService(ProgramLog.Handler);
                try
                {
                    var path = await service.DownloadFileToDirectoryAsync(server.BaseUri + "/files/banner.png?v=2", dir);

                    Assert.Equal(Path.Combine(dir, "banner.png"), path);
                    Assert.Equal("image-bytes", File.ReadAllText(path));
                    Assert.Null(await service.DownloadFileToDirectoryAsync(server.BaseUri + "/files/missing.png", dir));
                    Assert.False(File.Exists(Path.Combine(dir, "missing.png")));
                    Assert.Single(log.Exceptions("[DownloadService]"));
                }
                finally
                {
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public async Task Banner_image_is_kept_in_its_category_folder_and_deleted_once()
        {
            using (var server = new LocalHttpServer(r => (200, "banner")))
            {
                var service = new DownloadService(ProgramLog.Handler);
                var name = "svc1-" + Guid.NewGuid().ToString("N") + ".png";
                var path = service.GetImageFullPath(ContentCategory.Banner, name);

                Assert.Equal(path, await service.DownloadFileToDirectoryAsync(server.BaseUri + "/" + name, Path.GetDirectoryName(path)));
                Assert.EndsWith(Path.Combine("Banner", name), path);
                Assert.True(service.TryDeleteFile(path));
                Assert.False(File.Exists(path));
                Assert.False(service.TryDeleteFile(path));
            }
        }
    }
}
