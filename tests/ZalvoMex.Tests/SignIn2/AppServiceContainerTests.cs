using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Services.Platform.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.SignIn2
{
    /// <summary>
    /// The app's API services follow the gate the container was last given.
    /// </summary>
    public class AppServiceContainerTests
    {
        private const string Contents = "{\"acceptLanguage\":\"en\",\"domAttribute\":{\"jsonData\":\"{\\\"a\\\":5}\"}}";

        private static ApiGate Gate(Formula.Services.Log.Handlers.ILogHandler log, LocalHttpServer server) =>
            new ApiGate(log, JsonConvert.DeserializeObject<LauncherAppConfig>("{\"ApiGate\":{\"Host\":\"" + server.BaseUri + "\",\"Port\":" + server.Port + "}}").ApiGate, "app-1", null, 5);

        [Fact]
        public async Task Update_moves_the_services_to_the_new_gate_and_cleanup_drops_them()
        {
            var log = ProgramLog.Handler;
            using (var first = new LocalHttpServer(r => (404, "{}")))
            using (var second = new LocalHttpServer(r => (200, Contents)))
            {
                var container = new AppServiceContainer(log, Gate(log, first));
                container.Update(Gate(log, second));

                var contents = await container.ContiApiService.GetContentsAsync<JObject>("notice", "en");
                Assert.Equal(5, (int)contents.Data["a"]);

                container.Cleanup();
                Assert.Null(container.ContiApiService);
            }
        }
    }
}
