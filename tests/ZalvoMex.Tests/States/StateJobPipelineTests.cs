using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Extensions;
using Formula.States.Jobs;
using Xunit;

namespace ZalvoMex.Tests.States
{
    public class StateJobPipelineTests
    {
        [Fact]
        public async Task Sequence_channel_runs_one_job_at_a_time_with_progress_before_result()
        {
            using (var f = new StatesFixture())
            {
                await f.StartAsync<SequenceProcessor>("A");
                await f.StartAsync<SequenceProcessor>("B");
                Assert.Equal(JobStatus.Working, f.Status("A"));
                Assert.Equal(JobStatus.Pending, f.Status("B"));

                f.Contexts["B"].Release.SetResult(true);
                f.Contexts["A"].Release.SetResult(true);
                await Task.WhenAll(f.Done["A"].Task, f.Done["B"].Task).Within();

                Assert.Equal(new[] { "A:50", "A:100", "A:Succeed", "B:50", "B:100", "B:Succeed" }, f.Log);
                Assert.False(f.Pipeline.Contains("A"));
            }
        }

        [Fact]
        public async Task Parallel_channel_runs_jobs_together_and_results_come_as_they_finish()
        {
            using (var f = new StatesFixture())
            {
                await f.StartAsync<ParallelProcessor>("A");
                await f.StartAsync<ParallelProcessor>("B");
                Assert.Equal(JobStatus.Working, f.Status("A"));
                Assert.Equal(JobStatus.Working, f.Status("B"));

                f.Contexts["B"].Release.SetResult(true);
                await f.Done["B"].Task.Within();
                f.Contexts["A"].Release.SetResult(true);
                await f.Done["A"].Task.Within();

                Assert.Equal(new[] { "A:50", "B:50", "B:100", "B:Succeed", "A:100", "A:Succeed" }, f.Log);
            }
        }

        [Fact]
        public async Task Failing_job_is_failed_by_the_channel_handler_and_the_next_job_runs()
        {
            using (var f = new StatesFixture())
            {
                await f.StartAsync<SequenceProcessor>("A");
                await f.StartAsync<SequenceProcessor>("B");

                f.Contexts["A"].Release.SetResult(false);
                var failed = await f.Done["A"].Task.Within();
                f.Contexts["B"].Release.SetResult(true);
                var next = await f.Done["B"].Task.Within();

                Assert.Equal(JobStatus.Fail, failed.JobStatus);
                Assert.True(failed.HasError);
                Assert.Equal("disk full", failed.Error.Message);
                Assert.Equal(new[] { "A" }, f.Handler.Errors);
                Assert.Equal(JobStatus.Succeed, next.JobStatus);
            }
        }

        [Fact]
        public async Task Processor_that_throws_on_start_reaches_the_error_handler()
        {
            var errors = new ConcurrentQueue<StateChannelException>();
            using (var f = new StatesFixture(errors.Enqueue))
            {
                await f.StartAsync<ParallelProcessor>("A", throwOnStart: true);

                var error = Assert.Single(errors);
                Assert.Equal("A", error.SubjectJob.GameId);
                Assert.Equal("cannot start", error.InnerException.Message);
            }
        }

        [Fact]
        public async Task Without_an_error_handler_a_start_failure_does_not_stall_the_channel()
        {
            using (var f = new StatesFixture())
            {
                await f.StartAsync<ParallelProcessor>("A", throwOnStart: true);
                await f.StartAsync<ParallelProcessor>("B");

                Assert.Equal(JobStatus.Working, f.Status("B"));
            }
        }

        [Fact]
        public async Task Moving_a_pending_job_first_pends_the_running_one_and_starts_it()
        {
            using (var f = new StatesFixture())
            {
                await f.StartAsync<SequenceProcessor>("A");
                await f.StartAsync<SequenceProcessor>("B");
                await f.StartAsync<SequenceProcessor>("C");

                await f.Pipeline.GetChannel<SequenceProcessor>().MoveFirstAsync("C").Within();

                Assert.Equal(new[] { "C", "A", "B" }, f.Pipeline.GetChannel<SequenceProcessor>().StateJobs.Select(j => j.GameId));
                Assert.Equal(JobStatus.Working, f.Status("C"));
                Assert.Equal(JobStatus.Pending, f.Status("A"));
                Assert.Equal(JobStatus.Pending, f.Status("B"));
            }
        }

        [Fact]
        public void Builder_for_a_processor_the_factory_cannot_make_throws_StateJobException()
        {
            using (var f = new StatesFixture())
            {
                Assert.Throws<StateJobException>(() => f.Pipeline.GetStateJobBuilder<StepProcessor>("A"));
            }
        }

        [Fact]
        public async Task Bus_subscription_honours_its_predicate_and_is_removed_by_its_id()
        {
            using (var f = new StatesFixture())
            {
                var bus = f.Container.Resolve<IStateJobEventBus>();
                var seen = new ConcurrentQueue<string>();
                bus.Subscribe<GameEvent>("sub", e => seen.Enqueue(e.GameId), e => e.GameId != "skip");

                await bus.PublishAsync(new GameEvent("g1")).Within();
                await bus.PublishAsync(new GameEvent("skip")).Within();
                bus.UnSubscribe<GameEvent>("sub");
                await bus.PublishAsync(new GameEvent("g2")).Within();

                Assert.Equal(new[] { "g1" }, seen);
            }
        }
    }
}
