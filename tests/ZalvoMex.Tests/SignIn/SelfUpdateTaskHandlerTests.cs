using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.SignIn
{
    /// <summary>
    /// The launcher's self-update task stopped during its update, from the program's container
    /// against the update-server stand-in on 127.0.0.1 (the update itself:
    /// Services/ScheduledSelfUpdateTests).
    /// </summary>
    public class SelfUpdateTaskHandlerTests
    {
        [Fact]
        public async Task Stop_during_the_update_ends_it_as_canceled()
        {
            const string gameId = "PURPLE";
            using (var server = new UpdateServerStandIn(gameId) { Version = 2, Service = "globalVersion=2" })
            using (var program = new ProgramStart(new JObject { ["gameId"] = gameId, ["updateServerAddress"] = server.Address }).Start())
            {
                server.Files["Purple.exe"] = new string('p', 200000);
                var statuses = new ConcurrentQueue<SelfUpdateStatus>();
                var handler = program.Get<ISelfUpdateTaskHandler>();
                handler.StatusChanged += (s, e) => statuses.Enqueue(e.Status);
                handler.ProgressChanged += (s, e) => handler.StopAsync();
                try
                {
                    Assert.False(await handler.StartAsync(gameId));
                    Assert.Equal(new[] { SelfUpdateStatus.CheckVersion, SelfUpdateStatus.Updating, SelfUpdateStatus.Canceled }, statuses.ToArray());
                }
                finally
                {
                    foreach (var file in new[] { "Purple.exe", gameId + ".version" })
                        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
                }
            }
        }
    }
}
