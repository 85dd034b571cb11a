using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.ViewCore;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Services1
{
    public class FrontViewControllerTests
    {
        private sealed class FrontView : IFrontViewModel
        {
            private readonly bool _need;
            private TaskCompletionSource<bool> _shown;
            public FrontView(bool need) { _need = need; }
            public bool IsShowing => _shown != null && !_shown.Task.IsCompleted;
            public Task<bool> CheckIfNeedShowAsync() => Task.FromResult(_need);
            public Task PreShowAsync() => Task.CompletedTask;
            public Task ShowAsync() => (_shown = new TaskCompletionSource<bool>()).Task;
            public Task PostShowAsync() => Task.CompletedTask;
            public void Close() => _shown?.TrySetResult(true);
        }

        [Fact]
        public async Task Views_that_need_showing_are_shown_one_at_a_time_in_order()
        {
            var controller = new FrontViewController(new RecordingLogHandler());
            var statuses = new List<FrontViewStatus>();
            controller.StatusChanged += (s, e) => statuses.Add(e.Status);
            FrontView first = new FrontView(true), skipped = new FrontView(false), last = new FrontView(true);
            controller.Register(first, skipped, last);

            var run = controller.ShowFrontViewsAsync();
            Assert.True(first.IsShowing);
            Assert.False(last.IsShowing);
            controller.CloseFrontView();
            for (var i = 0; i < 200 && !last.IsShowing; i++) await Task.Delay(10);
            Assert.False(skipped.IsShowing);
            Assert.True(last.IsShowing);
            controller.CloseFrontView();
            await run;
            Assert.Equal(new[] { FrontViewStatus.Showing, FrontViewStatus.Finished }, statuses.ToArray());
        }

        [Fact]
        public async Task Nothing_to_show_skips_and_clear_stops_a_running_sequence()
        {
            var controller = new FrontViewController(new RecordingLogHandler());
            controller.Register(new FrontView(false));
            await controller.ShowFrontViewsAsync();
            Assert.Equal(FrontViewStatus.Skip, controller.Status);

            controller.UnRegisterAll();
            FrontView first = new FrontView(true), second = new FrontView(true);
            controller.Register(first, second);
            var run = controller.ShowFrontViewsAsync();
            controller.Clear();
            await run;
            Assert.False(second.IsShowing);
            Assert.Equal(FrontViewStatus.Ready, controller.Status);
        }
    }
}
