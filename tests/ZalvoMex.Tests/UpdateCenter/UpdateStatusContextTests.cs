using System.Collections.Generic;
using Autofac;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.UpdateCenter
{
    public class UpdateStatusContextTests
    {
        [Fact]
        public void The_disabled_types_follow_the_self_update_the_running_game_and_the_update_mode()
        {
            using (var start = new ProgramStart().Start())
            {
                var manager = start.Get<IProgressContextManager>();
                var context = manager.Get("g1");

                var raised = new List<string>();
                context.DisabledInstallTypeChanged += (s, e) => raised.Add("install");
                context.DisabledUpdateTypeChanged += (s, e) => raised.Add("update");
                context.DisabledRunTypeChanged += (s, e) => raised.Add("run");
                context.DisabledUninstallTypeChanged += (s, e) => raised.Add("uninstall");

                context.UpdateMode = UpdateMode.CheckFiles;
                Assert.Equal(DisabledUninstallType.GameCheckFiles, context.DisabledUninstallType);
                Assert.Equal(new[] { "uninstall" }, raised);

                context.GamePlayingStatus = GamePlayingStatus.Playing;
                Assert.Equal(DisabledUpdateType.Running, context.DisabledUpdateType);
                Assert.Equal(DisabledUninstallType.Running, context.DisabledUninstallType);
                Assert.Equal(DisabledRunType.None, context.DisabledRunType);

                raised.Clear();
                context.SelfUpdateStatus = SelfUpdateStatus.Updating;
                Assert.Equal(DisabledInstallType.PurpleUpdate, context.DisabledInstallType);
                Assert.Equal(DisabledRunType.PurpleUpdate, context.DisabledRunType);
                Assert.Equal(new[] { "install", "update", "run", "uninstall" }, raised);

                raised.Clear();
                context.SelfUpdateStatus = SelfUpdateStatus.CopyFiles;
                Assert.Empty(raised);

                context.SelfUpdateStatus = SelfUpdateStatus.Finished;
                context.GamePlayingStatus = GamePlayingStatus.None;
                context.UpdateMode = UpdateMode.None;
                Assert.Equal(DisabledUpdateType.None, context.DisabledUpdateType);
                Assert.Equal(DisabledUninstallType.None, context.DisabledUninstallType);
            }
        }
    }
}
