using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Agents.Managers;
using Formula.Agents.Models;
using Formula.Domain;
using PurpleAgent;
using Xunit;
using ZalvoMex.Services.Agent;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.Services1
{
    /// <summary>The app's agent service over the agent manager and the agent stand-in on 127.0.0.1.</summary>
    public sealed class LanleDorAgentServiceTests : IDisposable
    {
        private readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "agent-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly AgentHost _host;
        private readonly LanleDorAgentManager _manager;

        public LanleDorAgentServiceTests()
        {
            _host = new AgentHost(_root);
            _host.Start();
            LanleDorAgentManager manager = null;
            _manager = manager = new LanleDorAgentManager(new LanleDorAgentLogger(new RecordingLogHandler(), () => manager), _root, CompanyCode.Lamp);
        }

        public void Dispose()
        {
            _manager.Dispose();
            _host.Dispose();
            Directory.Delete(_root, true);
        }

        [Fact]
        public async Task Accounts_reach_the_agent_and_its_going_away_is_announced()
        {
            var service = new LanleDorAgentService(null, null, null, null, null, null, null, _manager);
            var disconnected = new ManualResetEventSlim();
            service.Disconnected += (s, e) => disconnected.Set();
            Assert.False(service.IsConnected);
            await _manager.RunAsync(new AgentConnectParameter("main-1", "1.0", false, _root, "session"));
            Assert.True(service.IsConnected);

            Assert.True(await service.AddAccountAsync("u1", "g1"));
            Assert.Equal("u1", (await _manager.GetInstanceListAsync())["g1"].Single().UserGuid);
            Assert.True(await service.RemoveAccountAsync("u1", "g1"));
            var left = await _manager.GetInstanceListAsync();
            Assert.True(left == null || left.Values.All(x => x.Count == 0));

            _host.Dispose();
            Assert.True(await Task.Run(() => disconnected.Wait(TimeSpan.FromSeconds(5))));
            Assert.False(service.IsConnected);
            service.Dispose();
        }
    }
}
