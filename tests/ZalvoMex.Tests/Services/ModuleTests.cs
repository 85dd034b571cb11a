using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Agents.PririTro;
using NcStsServer;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using Xunit;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services
{
    /// <summary>
    /// Modules and remote play, signed in on the STS stand-in: the remote-play module of
    /// ModuleConfig.json runs through its executor, which starts the proxy stand-in and connects.
    /// </summary>
    // The module's proxy writes its pid beside the launcher: one such test at a time.
    [Collection("remote-play module")]
    public class ModuleTests
    {
        private static Task<bool> WaitAsync(Func<bool> condition) => Task.Run(() => SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(20)));

        [Fact]
        public void The_remote_play_module_runs_the_proxy_which_hears_the_program_and_exits_with_it()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(modules: new JArray(
                new JObject { ["modulePod"] = "PurpleOn", ["gameId"] = "purpleon", ["exeFilePath"] = "purple-on" }), sts: sts))
            {
                // The module's program sits beside the launcher. Under Mono shell execute finds a bare
                // file name on PATH: a script there runs the stand-in.
                var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "purple-on");
                File.WriteAllText(script, $"#!/bin/sh\nexec mono \"{typeof(PurpleOnProxy.Program).Assembly.Location}\" \"$@\"\n");
                Process.Start("chmod", $"+x \"{script}\"").WaitForExit();
                Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

                // As ViewRegistrations registers it.
                var c = program.Start(b => b.RegisterType<ZalvoMex.ViewModels.PurpleOnViewModel>()).Container;
                Assert.True(c.Resolve<ISignInProvider>().SignInToCliGateAsync("token-1").Result.IsSuccess);
                var modules = c.Resolve<IModuleService>();
                // A game with no module configured runs none.
                Assert.False(modules.ExecuteAsync("no-module", new ModuleExecuteContext()).Result);

                Assert.True(modules.ExecuteAsync("purpleon", new ModuleExecuteContext()).Result);
                var proxyManager = c.Resolve<IPurpleOnProxyManager>();
                Assert.True(WaitAsync(() => proxyManager.IsConnected).Result);
                var pid = int.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PurpleOnProxy.pid")));

                var toDevice = new ConcurrentQueue<string>();
                using (var device = new WebSocket($"ws://127.0.0.1:{proxyManager.GetPort()}/device"))
                {
                    device.OnMessage += (s, e) => toDevice.Enqueue(e.Data);
                    device.Connect();
                    // The remote-play screen's confirm starts the agent once the proxy is connected.
                    c.Resolve<ZalvoMex.ViewModels.PurpleOnViewModel>().ConfirmCommand.Execute(null);
                    Assert.True(WaitAsync(() => toDevice.Any(m => (int)JObject.Parse(m)["id"] == 301)).Result);
                }

                Assert.True(modules.ExitAsync("purpleon").Wait(20000));
                Assert.True(Process.GetProcessById(pid).WaitForExit(20000));
                Assert.False(proxyManager.IsConnected);
            }
        }
    }
}
