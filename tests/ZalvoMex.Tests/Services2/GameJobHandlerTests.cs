using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Formula.Data.GameServices;
using Formula.States.Channels;
using Formula.States.Data;
using Formula.States.Extensions.Autofac;
using Formula.States.Jobs;
using Autofac;
using Xunit;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.States;

namespace ZalvoMex.Tests.Services2
{
    /// <summary>Reports two Installing steps and one Playable step, then ends as its context says.</summary>
    public class InstallStepProcessor : GameProcessorBase<GameJobContext, GameStateProgress, GameStateResult>
    {
        public static bool Fail { get; set; }

        protected override void ValidateUserContext(GameJobContext userContext) { }

        protected override Task<bool> StartCoreAsync()
        {
            Task.Run(() =>
            {
                OnProgressChanged(new GameStateProgress(GameId, 40, GameServiceStatus.Installing));
                OnProgressChanged(new GameStateProgress(GameId, 80, GameServiceStatus.Installing));
                OnProgressChanged(new GameStateProgress(GameId, 100, GameServiceStatus.Playable));
                OnCompleted(Fail ? new GameStateResult(GameId, new StateJobError("disk full", 7))
                                 : new GameStateResult(GameId, GameServiceStatus.Playable));
            });
            return Task.FromResult(true);
        }
    }

    public class GameJobHandlerTests
    {
        private static async Task<ConcurrentQueue<string>> RunAsync(bool fail, bool useProgress)
        {
            InstallStepProcessor.Fail = fail;
            var log = new ConcurrentQueue<string>();
            var done = new TaskCompletionSource<bool>();
            var handler = new GameJobHandler<GameStateProgress, GameStateResult>("G1", "user1",
                s => { log.Enqueue("state:" + s.GameServiceStatus); return Task.CompletedTask; },
                p => { log.Enqueue("progress:" + p.TotalProgress); return Task.CompletedTask; },
                r => { log.Enqueue("completed:" + r.GameServiceStatus); done.TrySetResult(true); return Task.CompletedTask; },
                r => { log.Enqueue("error:" + r.GameStateResult.Error.Message); done.TrySetResult(true); return Task.CompletedTask; },
                useProgress, order: 0, percentage: 50);
            var channel = ChannelConfiguration.Create<StateJobSequenceChannel>(typeof(InstallStepProcessor));
            channel.SetHandler(new RecordingChannelHandler());
            var builder = new ContainerBuilder();
            builder.AddStates(typeof(StateJobPipeline).Assembly);
            builder.RegisterType<InstallStepProcessor>();
            using (var container = builder.Build())
            using (var pipeline = new StateJobPipeline(c => c.WithFactory(container.Resolve).RegisterChannel(channel)))
            {
                await pipeline.GetStateJobBuilder<InstallStepProcessor, GameStateProgress, GameStateResult>("G1")
                    .WithProgress(handler.OnProgressAsync)
                    .WithCompleted(handler.OnCompletedAsync)
                    .StartAsync(new GameJobContext(), new StateJobConfig()).Within();
                await done.Task.Within();
                await Task.Delay(50);
            }
            return log;
        }

        [Fact]
        public async Task Job_through_the_pipeline_reports_each_new_state_once_and_scaled_progress()
        {
            var log = await RunAsync(fail: false, useProgress: true);
            Assert.Equal(new[] { "state:Installing", "progress:20", "progress:40", "state:Playable", "progress:50", "completed:Playable" }, log);
        }

        [Fact]
        public async Task Failed_job_goes_to_the_error_callback_and_no_progress_is_sent_without_useProgress()
        {
            var log = await RunAsync(fail: true, useProgress: false);
            Assert.Equal(new[] { "state:Installing", "state:Playable", "error:disk full" }, log);
        }
    }
}
