using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autofac;
using Formula.Services.Platform.Services;
using NcStsServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services25
{
    /// <summary>
    /// The box tool, signed in on the STS stand-in and joined to the agent stand-in: the box module
    /// runs through its executor, and the box is handed a token of the signed-in user.
    /// </summary>
    public class BoxToolTests
    {
        [Fact]
        public void The_box_runs_as_a_module_and_gets_a_token_of_the_signed_in_user()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(modules: new JArray(new JObject { ["modulePod"] = "PurpleBox", ["gameId"] = "purplebox" }), sts: sts))
            using (var agent = new AgentHost(program.Folder))
            {
                agent.Start();
                SignedInWithAgent(program.Start().Container, () =>
                {
                    var c = program.Container;
                    Assert.True(c.Resolve<IModuleService>().ExecuteAsync("purplebox", new PurpleBoxExecuteContext()).Result);
                    Assert.True(c.Resolve<IModuleServiceContextManager>().Get("purplebox") != null);

                    // The box asks for a token: it gets one the STS issued for the signed-in user's session.
                    c.Resolve<IPurpleBoxReceiver>().GetToken(null);
                    Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "Common"), 10000));
                    var message = JObject.Parse((string)agent.Received.Last(r => r.Command == "Common").Data["Message"]);
                    Assert.Equal(Formula.Agents.Models.PurpleBoxCommands.GetToken, (string)message["cmd"]);
                    var token = (string)message["token"];
                    Assert.False(string.IsNullOrEmpty(token));
                    Assert.NotEqual("token-1", token);
                    Assert.Contains("Auth/RequestToken", sts.Requests);
                });
            }
        }

        [Fact]
        public void The_talk_tools_calls_reach_the_talk_tool_and_the_pages()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(sts: sts))
            using (var agent = new AgentHost(program.Folder))
            {
                agent.Start();
                SignedInWithAgent(program.Start().Container, () =>
                {
                    var talk = program.Get<IEnumerable<IPurpleBoxHandler>>().OfType<PurpleTalkHandler>().Single();

                    // The talk tool asks for a token: the talk tool gets one the STS issued for the user's session.
                    talk.ExecuteFunction(new Formula.Agents.Models.PurpleBoxCommonResponseMessage { Command = Formula.Agents.Models.PurpleBoxCommands.GetToken });
                    Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "Common"), 10000));
                    var request = agent.Received.Last(r => r.Command == "Common").Data;
                    Assert.Equal(Formula.Agents.Models.PurpleBoxCode.Talk, (string)request["Code"]);
                    Assert.False(string.IsNullOrEmpty((string)JObject.Parse((string)request["Message"])["token"]));

                    talk.ExecuteFunction(new Formula.Agents.Models.PurpleBoxCommonResponseMessage { Command = "goTo", Arguments = "http://127.0.0.1/event" });
                    Assert.Contains("LoadAsync Home,http://127.0.0.1/event", program.Browsers.Calls);
                });
            }
        }

        /// <summary>
        /// Signs the STS stand-in's user in at the CLI gate, makes it the signed-in user and joins
        /// the agent, then runs the test's action.
        /// </summary>
        private static void SignedInWithAgent(IContainer c, Action action)
        {
            Assert.True(c.Resolve<ISignInProvider>().SignInToCliGateAsync("token-1").Result.IsSuccess);
            var mainUser = new MainUser(c.Resolve<IMainUserInfoService>(), c.Resolve<INcClientFactory>().CreateNcClient(c.Resolve<ApiGate>(), c.Resolve<CliGate>()),
                JsonConvert.DeserializeObject<UserInfo>("{\"_userId\":\"user-9\"}"));
            UserContext.LoadAsync(mainUser).Wait();
            try
            {
                c.Resolve<ILanleDorAgentService>().StartAgentAsync(mainUser, new Dictionary<string, List<string>>()).Wait();
                action();
            }
            finally
            {
                UserContext.LoadAsync(null).Wait();
            }
        }
    }
}
