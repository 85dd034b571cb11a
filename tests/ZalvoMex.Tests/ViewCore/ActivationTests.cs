using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ReactiveUI;
using Splat;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.ViewCore
{
    public class ActivationTests
    {
        private readonly ILogHandler _log = ProgramLog.Handler;

        public ActivationTests()
        {
            // ViewModelActivationHandlerBase takes its logger from the Splat locator.
            Locator.CurrentMutable.RegisterConstant<ILogHandler>(ProgramLog.Handler);
        }

        [Fact]
        public async Task Processor_activates_every_handler_on_the_view_model()
        {
            var vm = new PageViewModel();
            PageViewModel seenA = null, seenB = null;
            var processor = Processor(new Step(s => { seenA = s; return Task.CompletedTask; }),
                                      new Step(s => { seenB = s; return Task.CompletedTask; }));

            await processor.ActivateAsync(vm);
            await processor.DeactivateAsync(vm);

            Assert.Same(vm, seenA);
            Assert.Same(vm, seenB);
            await Assert.ThrowsAsync<ArgumentNullException>(() => processor.ActivateAsync(null));
        }

        [Fact]
        public async Task Processor_runs_all_handlers_then_reports_every_failure_with_handler_status()
        {
            var ran = false;
            var log = ProgramLog.Listen();
            var processor = Processor(new Step(_ => Task.FromException(new InvalidOperationException("a"))),
                                      new Step(_ => { ran = true; return Task.CompletedTask; }),
                                      new Step(_ => Task.FromException(new TimeoutException("b"))));

            var ex = await Assert.ThrowsAsync<ActivationHandlerException>(() => processor.ActivateAsync(new PageViewModel()));

            Assert.True(ran);
            var inner = Assert.IsType<AggregateException>(ex.InnerException);
            Assert.Equal(new[] { "a", "b" }, inner.InnerExceptions.Select(e => e.Message).OrderBy(m => m));
            Assert.Contains("Status: Faulted", ex.Message);
            Assert.Contains("Status: RanToCompletion", ex.Message);
            Assert.Equal(2, log.GetEvents().Count(e => e.ExceptionObject is ActivationHandlerException));
        }

        [Fact]
        public async Task Processor_does_not_report_an_earlier_failure_again()
        {
            var calls = 0;
            var processor = Processor(new Step(_ => ++calls == 1 ? Task.FromException(new Exception("first")) : Task.CompletedTask));

            await Assert.ThrowsAsync<ActivationHandlerException>(() => processor.ActivateAsync(new PageViewModel()));
            await processor.ActivateAsync(new PageViewModel());
        }

        [Fact]
        public async Task Processor_gives_up_at_the_time_limit_keeping_failures_collected_so_far()
        {
            // The limit is process-wide and read at construction: put the old one back at once.
            var previous = TimeoutProvider.Current;
            TimeoutProvider.SetTimeoutSeconds(0);
            var processor = Processor(new Step(_ => new TaskCompletionSource<bool>().Task),
                                      new Step(_ => Task.FromException(new Exception("failed"))));
            TimeoutProvider.SetTimeoutSeconds(previous?.GetTimeoutSeconds() ?? 5);

            var ex = await Assert.ThrowsAsync<ActivationTimeoutException>(() => processor.ActivateAsync(new PageViewModel()));

            Assert.Equal("failed", Assert.IsType<AggregateException>(ex.InnerException).InnerExceptions.Single().Message);
            Assert.Contains("Status: WaitingForActivation", ex.Message);
        }

        [Fact]
        public void View_model_activation_runs_its_blocks_and_dispose_cleans_them_up()
        {
            var vm = new PageViewModel();

            vm.Activator.Activate();
            Assert.Equal(1, vm.Activated);

            vm.Dispose();
            Assert.Equal(1, vm.Cleaned);
        }

        private ActivationParallelProcessor<PageViewModel> Processor(params IActivationHandler<PageViewModel>[] handlers)
        {
            if (TimeoutProvider.Current == null)
                TimeoutProvider.SetTimeoutSeconds(5);
            return new ActivationParallelProcessor<PageViewModel>(handlers, _log);
        }

        private sealed class Step : ViewModelActivationHandlerBase<PageViewModel>
        {
            private readonly Func<PageViewModel, Task> _work;

            public Step(Func<PageViewModel, Task> work) => _work = work;

            protected override Task HandleActivateAsync(PageViewModel subject) => _work(subject);
        }

        internal sealed class PageViewModel : NGPViewModelBase
        {
            public int Activated;
            public int Cleaned;

            public PageViewModel()
            {
                this.WhenActivated(d =>
                {
                    Activated++;
                    Disposable.Create(() => Cleaned++).DisposeWith(d);
                });
            }
        }
    }
}
