using System;
using System.Linq;
using System.Runtime.InteropServices;
using Formula.Core.Helpers.Win32;
using Formula.View.Core;
using log4net.Appender;
using log4net.Config;
using Xunit;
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
        public void A_link_handed_over_asks_for_its_game_and_menu_and_an_unknown_game_id_asks_nothing()
        {
            var log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            using (var start = new ProgramStart().Start())
            {
                var handler = start.Get<IWin32MessageHandler>();

                SendCopyData(handler, "nc-purple:?game-id=L2M&app-group-code=shop");
                var messages = log.GetEvents().Select(e => e.RenderedMessage).ToList();
                Assert.Contains(messages, m => m.Contains("[Request] GamePodsCheckRequest L2M"));
                Assert.Contains("SetCurrentMenu shop,False", start.Menus.Calls);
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
