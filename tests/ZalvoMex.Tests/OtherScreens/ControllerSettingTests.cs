using Autofac;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.ViewModels.Settings;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// The controller settings page reads its pads through 002's handler; here there is no device
    /// watch (WMI) nor controller component, so the handler cannot load and the page says so.
    /// </summary>
    public class ControllerSettingTests
    {
        [Fact]
        public void Opening_the_page_with_no_controller_component_lists_no_pad_and_tells_the_load_error()
        {
            using (var start = new ProgramStart().Start(b => b.RegisterType<ControllerSettingViewModel>()))
            {
                var page = start.Get<ControllerSettingViewModel>();
                page.OnOpened();

                Assert.True(start.Get<IGamePadService>().IsOccuredLoadError);
                Assert.False(page.HasConnectedGamePad);
                Assert.Empty(page.GamePadInfos);
                Assert.Equal(nameof(IGamePadService.IsOccuredLoadError), page.GamePadInfoDescription);
            }
        }
    }
}
