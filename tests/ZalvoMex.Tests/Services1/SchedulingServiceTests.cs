using System.Threading;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services1
{
    public class SchedulingServiceTests
    {
        [Fact]
        public void Each_timer_raises_its_own_event_until_stopped()
        {
            using (var service = new SchedulingService(ProgramLog.Handler, 20, 30))
            using (var refresh = new ManualResetEventSlim())
            using (var selfUpdate = new ManualResetEventSlim())
            {
                var afterStop = 0;
                service.OccurredGameStatusRefreshTimer += (s, e) => { refresh.Set(); Interlocked.Increment(ref afterStop); };
                service.OccurredSelfUpdateTimer += (s, e) => selfUpdate.Set();

                service.StartTimer();
                Assert.True(refresh.Wait(5000));
                Assert.True(selfUpdate.Wait(5000));

                service.StopTimer();
                Thread.Sleep(50);
                Interlocked.Exchange(ref afterStop, 0);
                Thread.Sleep(100);
                Assert.Equal(0, afterStop);
            }
        }
    }
}
