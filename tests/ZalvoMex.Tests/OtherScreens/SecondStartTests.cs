using System;
using System.Linq;
using System.Runtime.InteropServices;
using Formula.Core.Helpers.Win32;
using Formula.Data.Menu;
using Formula.View.Core;
using log4net.Appender;
using log4net.Config;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// A second start's arguments, as WM_COPYDATA brings them to the running launcher's window
    /// handler (ANSI text, as Win32Helper.SendMessage writes it).
    /// </summary>
    public class SecondStartTests
    {
        private static void SendCopyData(IWin32MessageHandler handler, string text)
        {
            var data = Marshal.StringToHGlobalAnsi(text);
            var copyData = Marshal.AllocHGlobal(IntPtr.Size * 3);
            try
            {
                Marshal.WriteIntPtr(copyData, IntPtr.Zero);
                Marshal.WriteInt32(copyData, IntPtr.Size, text.Length + 1);
                Marshal.WriteIntPtr(copyData, IntPtr.Size * 2, data);
                handler.ReceiveMessage(Win32MessageCode.WM_COPYDATA, IntPtr.Zero, copyData);
            }
            finally
            {
                Marshal.FreeHGlobal(copyData);
                Marshal.FreeHGlobal(data);
            }
        }

        [Fact]
        public void A_link_handed_over_opens_its_app_groups_game_menu_and_asks_for_its_game_and_an_unknown_game_id_asks_nothing()
        {
            var log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            using (var start = new ProgramStart())
            {
                // The game of app group "shop", whose id is not its pod's name.
                var gameId = "g" + Guid.NewGuid().ToString("N").Substring(0, 8);
                start.AddGame(gameId, "http://127.0.0.1:1", null, new JObject { ["appGroupCodes"] = new JObject { ["0"] = "shop" } });
                var handler = start.Start().Get<IWin32MessageHandler>();

                SendCopyData(handler, "nc-purple:?game-id=LM&app-group-code=shop");
                var messages = log.GetEvents().Select(e => e.RenderedMessage).ToList();
                Assert.Contains(messages, m => m.Contains("[Request] GamePodsCheckRequest LM"));
                // The current menu is the game menu the program makes for that game.
                var games = start.Get<IMyGameService>().GetOrderedAllGame().SelectMany(start.Get<IMyGameService>().GetInServiceOrInstalledGameConfigs);
                var gameMenu = ((MenuProvider)start.Get<IMenuProvider>()).GetMenuInfos(start.Get<MenuConfig>(), games).Single(x => x.Group == MenuGroup.Game);
                Assert.Equal(new[] { $"SetCurrentMenu {gameMenu.Id},False" }, start.Menus.Calls.Where(c => c.StartsWith("SetCurrentMenu")));
                Assert.Contains("Normalize", start.Tray.Calls);

                log.Clear();
                SendCopyData(handler, "nc-purple:?game-id=NO_SUCH_GAME");
                messages = log.GetEvents().Select(e => e.RenderedMessage).ToList();
                Assert.DoesNotContain(messages, m => m.Contains("[Request]"));
                Assert.Contains(messages, m => m.Contains("Activate"));
            }
        }
    }
}
