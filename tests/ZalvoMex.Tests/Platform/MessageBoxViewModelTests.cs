using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Xunit;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Platform
{
    public class MessageBoxViewModelTests
    {
        [Fact]
        public void A_countdown_shows_the_seconds_left_and_answers_with_its_result_at_zero()
        {
            var viewModel = new MessageBoxViewModel();
            var shown = new List<string>();
            var closed = 0;
            viewModel.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(viewModel.CountdownMessage)) shown.Add(viewModel.CountdownMessage); };
            viewModel.CloseRequested += (s, e) => closed++;

            var frame = new DispatcherFrame();
            viewModel.StartCountdown(2, "closes in {0}s", () => { viewModel.Close(false); frame.Continue = false; });
            var guard = new DispatcherTimer { Interval = TimeSpan.FromSeconds(20) };
            guard.Tick += (s, e) => frame.Continue = false;
            guard.Start();
            Dispatcher.PushFrame(frame);
            guard.Stop();

            Assert.Equal(new[] { "closes in 2s", "closes in 1s", "closes in 0s" }, shown);
            Assert.Equal(false, viewModel.DialogResult);
            Assert.Equal(1, closed);
        }
    }
}
