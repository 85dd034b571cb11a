using System;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using Autofac;
using Formula.Core.Helpers.Win32;
using Formula.Data.Game;
using Formula.View.Core;
using Formula.Data.GameServices;
using NcStsServer;
using Newtonsoft.Json.Linq;
using ReactiveUI;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Services
{
    /// <summary>
    /// A second start's nc-purple: link and update message, handed to the running launcher after
    /// sign-in, for games whose ids are not their pods' names: the link's game runs, after its
    /// update when it needs one; a game not installed is installed as its game screen does it.
    /// </summary>
    public class LinkStartTests
    {
        [Fact]
        public void A_link_runs_its_installed_game_the_update_message_updates_it_first_and_a_game_not_installed_shows_its_install_options()
        {
            var gameId = "L" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Of the same length, so the update server stand-in serves it too.
            var notInstalled = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(sts: sts))
            {
                var folder = program.AddGame(gameId, server.Address, 1);
                program.AddGame(notInstalled, server.Address, null, new JObject { ["gamePod"] = "TL" });
                // As ViewRegistrations (WPF) registers it.
                var c = program.Start(builder => builder.RegisterType<GameInstallationOptionsViewModel>()).Container;
                program.SignIn();
                // Playable before the run: the exit is the Playable seen after the run's Playing.
                var exited = c.Resolve<IProgressContextManager>().Get(gameId).WhenAnyValue(x => x.GameServiceStatus)
                    .SkipWhile(s => s != GameServiceStatus.Playing).FirstAsync(s => s == GameServiceStatus.Playable).ToTask();
                c.Resolve<AppManager>().ActivateLauncher(new[] { "nc-purple:?game-id=LM" });
                Assert.EndsWith("@" + Path.Combine(folder, "bin64"), ProgramStart.WaitForRun(folder));

                // A newer version on the update server: once the client has ended, the pod's update
                // message updates the game, then runs it.
                Assert.True(exited.Wait(20000));
                File.Delete(Path.Combine(folder, "bin64", "ran.txt"));
                server.Version = 2;
                server.Files["data.pak"] = "new data";
                c.Resolve<IWin32MessageHandler>().ReceiveMessage(Win32MessageCode.WM_USER_RUN_UPDATE, new IntPtr((int)GamePods.LM), IntPtr.Zero);
                Assert.NotNull(ProgramStart.WaitForRun(folder));
                Assert.Equal("new data", File.ReadAllText(Path.Combine(folder, "data.pak")));

                // The game not installed: its install options show over the window.
                c.Resolve<AppManager>().ActivateLauncher(new[] { "nc-purple:?game-id=TL" });
                Assert.True(SpinWait.SpinUntil(() => program.Overlay.Shown != null, 20000));
                Assert.Equal(notInstalled, program.Overlay.Content<GameInstallationOptionsViewModel>().GameId);
            }
        }
    }
}
