using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using ZalvoMex.Controls.Converters;
using ZalvoMex.ViewModels;
using Xunit;

namespace ZalvoMex.Tests.Screens
{
    public class ScreenLogicTests
    {
        [Theory]
        [InlineData(3725, 99, "01:02:05")]
        [InlineData(100 * 3600, 99, "99:59:59")]
        [InlineData(-10, 99, "00:00:00")]
        public void Remaining_time_is_shown_as_hours_minutes_seconds_capped_at_the_maximum(int seconds, int maxHours, string expected)
        {
            var converter = new RemainingTimeConverter(maxHours);

            Assert.True(converter.TryConvert(TimeSpan.FromSeconds(seconds), typeof(string), null, out var text));
            Assert.Equal(expected, text);
        }

        [Fact]
        public void Remaining_time_converter_refuses_what_is_not_a_time_span()
        {
            var converter = new MaintenanceRemainingTimeConverter();

            Assert.Equal(0, converter.GetAffinityForObjects(typeof(int), typeof(string)));
            Assert.False(converter.TryConvert(42, typeof(string), null, out var result));
            Assert.Null(result);
        }

        [Fact]
        public void Adorner_host_reports_a_close_by_button_only_when_closing_is_allowed()
        {
            var host = new AdornerContentHostViewModel(null);
            var closedBy = new List<bool>();
            host.Closed.Subscribe(closedBy.Add);

            host.CanClose = false;
            host.CloseCommand.Execute(null);
            host.ClosedCommand.Execute(null);

            host.CanClose = true;
            host.CloseCommand.Execute(null);
            host.ClosedCommand.Execute(null);

            Assert.Equal(new[] { false, true }, closedBy);
        }
    }
}
