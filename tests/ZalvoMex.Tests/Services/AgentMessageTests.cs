using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using Formula.Agents.Models;
using NcStsServer;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Modules;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services
{
    /// <summary>
    /// The agent stand-in joined at sign-in: the box module of ModuleConfig.json is updated
    /// through the agent from its update server (not run while it updates, neither by its executor
    /// nor by My page's box button) and then runs, a module whose update server has not its files
    /// fails; what the box and the talk tool send reaches their receivers; the module's exit closes
    /// the box.
    /// </summary>
    public class AgentMessageTests
    {
        [Fact]
        public void The_box_module_updates_at_sign_in_then_runs_and_the_tools_messages_reach_their_receivers()
        {
            var folder = Path.Combine(Path.GetTempPath(), "box-" + Guid.NewGuid().ToString("N"));
            using (var server = new UpdateServerStandIn("purplebox") { HeldFile = "box.dll" })
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(modules: new JArray(
                new JObject { ["modulePod"] = "PurpleBox", ["gameId"] = "purplebox", ["autoRun"] = true, ["updateServerAddress"] = server.Address, ["installFolder"] = folder },
                new JObject { ["gameId"] = "other", ["updateServerAddress"] = server.Address, ["installFolder"] = folder }), sts: sts))
            using (var agent = new AgentHost(program.Folder))
            {
                server.Files["box.dll"] = "box";
                server.Held.Reset();
                agent.Start();
                var c = program.Start().Container;
                program.SignIn();
                // While its update runs (its file held back), the module is not run.
                Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "StartUpdate"), 20000));
                Assert.False(c.Resolve<IModuleService>().ExecuteAsync("purplebox", new PurpleBoxExecuteContext()).Result);
                Assert.False(c.Resolve<IPurpleBoxService>().ExecutePurpleBoxAsync(new PurpleBoxExecuteContext()).Result);
                Assert.DoesNotContain(agent.Received, r => r.Command == "RunPurpleBox");
                // At sign-in the module is updated in its folder from its update server, then it runs.
                server.Held.Set();
                Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "RunPurpleBox"), 20000));
                Assert.Equal("box", File.ReadAllText(Path.Combine(folder, "box.dll")));
                var commands = agent.Received.Select(r => r.Command).ToList();
                Assert.True(commands.IndexOf("StartUpdate") < commands.IndexOf("RunPurpleBox"));
                Assert.Equal("purplebox", (string)agent.Received.First(r => r.Command == "StartUpdate").Data["GameId"]);
                Assert.True(SpinWait.SpinUntil(() => c.Resolve<IModuleServiceContextManager>().Get("purplebox").ServiceStatus == ModuleServiceStatus.Executed, 20000));
                // The next module's files are not on its update server: its update fails.
                Assert.True(SpinWait.SpinUntil(() => c.Resolve<IModuleServiceContextManager>().Get("other").ServiceStatus == ModuleServiceStatus.FailedUpdate, 20000));

                // The box asks for a token: it is sent one of the signed-in user's.
                Assert.True(agent.SendFromBox(PurpleBoxCode.Box, "{\"cmd\":\"getToken\"}"));
                Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "Common"), 20000));
                var reply = agent.Received.First(r => r.Command == "Common").Data;
                Assert.Equal(PurpleBoxCode.Box, (string)reply["Code"]);
                var token = (string)JObject.Parse((string)reply["Message"])["token"];
                Assert.False(string.IsNullOrEmpty(token));
                Assert.NotEqual("token-1", token);
                Assert.Contains("Auth/RequestToken", sts.Requests);

                // The talk tool asks for a page: the home browser goes there.
                Assert.True(c.Resolve<ILanleDorAgentService>().RunPurpleBoxAsync(new PurpleBoxParameter { PurpleBoxCode = PurpleBoxCode.Talk, Delay = 30 }).Result.Success);
                Assert.True(agent.SendFromBox(PurpleBoxCode.Talk, "{\"cmd\":\"goTo\",\"arg\":\"http://127.0.0.1/event\"}"));
                Assert.True(SpinWait.SpinUntil(() => program.Browsers.Calls.Contains("LoadAsync Home,http://127.0.0.1/event"), 20000));

                // The box module's exit closes the box.
                Assert.True(c.Resolve<IModuleService>().ExitAsync("purplebox").Wait(20000));
                Assert.False(c.Resolve<ILanleDorAgentService>().CheckRunPurpleBoxAsync(PurpleBoxCode.Box).Result);
            }

            Directory.Delete(folder, true);
        }
    }
}
