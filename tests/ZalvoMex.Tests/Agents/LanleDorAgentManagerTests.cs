using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Agents.Managers;
using Formula.Agents.Models;
using PurpleAgent;
using Xunit;
using ZalvoMex.Services.Agent;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Agents
{
    /// <summary>
    /// The program's agent manager (its container's, on the agent's folder the config names) against
    /// the agent stand-in on 127.0.0.1 (updates from a server of 20 files, the last held).
    /// </summary>
    public sealed class LanleDorAgentManagerTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        private readonly ProgramStart _program = new ProgramStart().Start();
        private readonly string _root;
        private readonly AgentHost _host;
        private readonly UpdateServerStandIn _server = new UpdateServerStandIn("g1") { HeldFile = "f20" };
        private readonly LanleDorAgentManager _manager;
        private readonly ConcurrentQueue<ulong> _progress = new ConcurrentQueue<ulong>();
        private readonly ManualResetEventSlim _finished = new ManualResetEventSlim();
        private readonly ManualResetEventSlim _stopped = new ManualResetEventSlim();

        public LanleDorAgentManagerTests()
        {
            for (var i = 1; i <= 20; i++)
                _server.Files["f" + i] = "file " + i;
            _server.Held.Reset();
            _root = _program.Folder;
            _host = new AgentHost(_root);
            _host.Start();
            _manager = _program.Get<LanleDorAgentManager>();
        }

        public void Dispose()
        {
            _program.Dispose();
            _server.Held.Set();
            _host.Dispose();
            _server.Dispose();
        }

        /// <summary>Waits off the socket's thread, which may be running this test's continuation.</summary>
        private static Task<bool> WaitAsync(Func<bool> condition) => Task.Run(() => SpinWait.SpinUntil(condition, Wait));

        private Task<AgentConnection> ConnectAsync(string userId = "user-1") =>
            _manager.RunAsync(new AgentConnectParameter(userId, "1.0", false, _root, "session"));

        private UpdateStartRequestParameter Update(string gameId) => new UpdateStartRequestParameter(
            gameId, Path.Combine(_root, gameId), _server.Address, false,
            (g, c, m, t) => { }, (g, t) => _stopped.Set(), (g, t) => _finished.Set(), (g, t) => { },
            (n, g, d, check, total, t) => { }, (n, g, d, check, total, t) => _progress.Enqueue(check), "", "tag");

        [Fact]
        public async Task Connects_then_creates_lists_and_deletes_instances()
        {
            Assert.Equal(AgentConnection.Connected, await ConnectAsync());
            Assert.True(_manager.IsConnected);
            Assert.Equal(_host.Port.ToString(), _manager.Port);
            Assert.Null(await _manager.GetInstanceListAsync());

            Assert.True(await _manager.CreateInstanceAsync("g1", "u1"));
            Assert.Equal("u1", (await _manager.GetInstanceListAsync())["g1"].Single().UserGuid);

            Assert.True(await _manager.DeleteInstanceAsync("g1", "u1"));
            Assert.False(await _manager.DeleteInstanceAsync("g1", "u1"));
        }

        [Fact]
        public async Task Update_reports_each_progress_step_then_finishes()
        {
            await ConnectAsync();
            var result = await _manager.StartUpdateAsync(Update("g1"));

            Assert.True(result.Success);
            Assert.Equal((int)ActionResultCode.DuplicatedRequest, (await _manager.StartUpdateAsync(Update("g1"))).Code);
            _server.Held.Set();
            Assert.True(await WaitAsync(() => _finished.IsSet));
            Assert.Equal(Enumerable.Range(1, 20).Select(i => (ulong)i), _progress);
            Assert.Equal("file 20", File.ReadAllText(Path.Combine(_root, "g1", "f20")));
        }

        [Fact]
        public async Task Stopping_an_update_raises_stop_and_a_second_stop_is_refused()
        {
            await ConnectAsync();
            Assert.True((await _manager.StartUpdateAsync(Update("g1"))).Success);
            Assert.True(await WaitAsync(() => !_progress.IsEmpty));

            var stop = new UpdateRequestParameter("g1", Path.Combine(_root, "g1"));
            Assert.True((await _manager.StopUpdateAsync(stop)).Success);
            _server.Held.Set();
            Assert.True(await WaitAsync(() => _stopped.IsSet));
            Assert.False(_finished.IsSet);

            var again = await _manager.StopUpdateAsync(stop);
            Assert.Equal((int)ActionResultCode.ResponseError, again.Code);
            Assert.Contains("No update runs", again.ErrorMessage);
        }

        [Fact]
        public async Task Run_checks_notifications_and_box_settings_follow_what_the_agent_runs()
        {
            await ConnectAsync();
            Assert.False(await _manager.CheckRunGameAsync());
            Assert.False(await _manager.SendNotificationAsync("g1", "u1", "hello", true));

            Assert.True(await _manager.CreateInstanceAsync("g1", "u1"));
            Assert.True(_host.RunGame("g1", "u1"));
            Assert.True(await _manager.CheckRunGameAsync());
            Assert.True(await _manager.CheckRunGameAsync("g1"));
            Assert.False(await _manager.CheckRunGameAsync("g1", "u2"));
            Assert.True(await _manager.SendNotificationAsync("g1", "u1", "hello", true));
            var sent = _host.Received.Last(r => r.Command == "Notification").Data;
            Assert.Equal(("hello", "on"), ((string)sent["Message"], (string)sent["Tts"]));
            Assert.True(await _manager.CloseOneGameAsync("g1", "u1"));
            Assert.False(await _manager.CheckRunGameAsync("g1"));

            Assert.False(await _manager.SendPurpleLanguageAsync("en-US"));
            Assert.False(await _manager.CheckRunPurpleBoxAsync("box-1"));
            var box = new PurpleBoxParameter { PurpleBoxCode = "box-1", Token = "t", Delay = 5, CheckOpenNotice = true };
            Assert.True((await _manager.RunPurpleBoxAsync(box)).Success);
            Assert.True(await _manager.CheckRunPurpleBoxAsync("box-1"));
            Assert.True(await _manager.SendPurpleLanguageAsync("en-US"));
            Assert.True(await _manager.SetControllerStateAsync(true));
        }

        [Fact]
        public async Task Agent_going_away_reaches_the_programs_agent_service_and_ends_the_connection()
        {
            await ConnectAsync();
            var disconnected = new ManualResetEventSlim();
            _program.Get<ILanleDorAgentService>().Disconnected += (s, e) => disconnected.Set();

            _host.Dispose();

            Assert.True(await WaitAsync(() => disconnected.IsSet));
            Assert.False(_manager.IsConnected);
        }

        [Fact]
        public async Task Closing_drops_the_connection_and_refuses_later_requests()
        {
            await ConnectAsync();

            Assert.True(await _manager.CloseAsync());
            Assert.False(_manager.IsConnected);
            Assert.False(await _manager.CreateInstanceAsync("g1", "u1"));
        }

        [Fact]
        public async Task Requests_before_connecting_fail_as_agent_disconnected()
        {
            Assert.Equal((int)ActionResultCode.AgentDisconnected, (await _manager.StartUpdateAsync(Update("g1"))).Code);
            Assert.Empty(_host.Received);
        }

        [Fact]
        public async Task A_failed_connect_blocks_the_next_attempt_for_the_cooldown()
        {
            Assert.Equal(AgentConnection.Disconnected, await ConnectAsync(userId: ""));
            Assert.Equal(AgentConnection.None, await ConnectAsync());
            Assert.False(_manager.IsConnected);
        }
    }
}
