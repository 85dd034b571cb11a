using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.GameServices;
using Formula.States.Extensions.Autofac;
using Formula.States.Jobs;
using Xunit;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.States;

namespace ZalvoMex.Tests.Services2
{
    /// <summary>Ends as Playable once the test opens its gate.</summary>
    public class GatedUpdateProcessor : GameProcessorBase<GameJobContext, GameStateProgress, GameStateResult>
    {
        public static TaskCompletionSource<bool> Gate;

        protected override void ValidateUserContext(GameJobContext userContext) { }

        protected override Task<bool> StartCoreAsync()
        {
            Task.Run(async () =>
            {
                await Gate.Task;
                OnProgressChanged(new GameStateProgress(GameId, 100, GameServiceStatus.Playable));
                OnCompleted(new GameStateResult(GameId, GameServiceStatus.Playable));
            });
            return Task.FromResult(true);
        }
    }

    public class GameJobPipelineTests
    {
        [Fact]
        public async Task Update_job_runs_on_the_update_channel_until_it_completes()
        {
            GatedUpdateProcessor.Gate = new TaskCompletionSource<bool>();
            var done = new TaskCompletionSource<string>();
            var handler = new GameJobHandler<GameStateProgress, GameStateResult>("G1", "user1", null, null,
                r => { done.TrySetResult("completed:" + r.GameServiceStatus); return Task.CompletedTask; },
                r => { done.TrySetResult("error"); return Task.CompletedTask; });
            var builder = new ContainerBuilder();
            builder.AddStates(typeof(StateJobPipeline).Assembly);
            builder.RegisterType<GatedUpdateProcessor>();
            using (var container = builder.Build())
            using (IGameJobPipeline pipeline = new GameJobPipeline(container.Resolve, new Type[0], new[] { typeof(GatedUpdateProcessor) }, new Type[0]))
            {
                var jobBuilder = pipeline.GetStateJobBuilder<GatedUpdateProcessor, GameStateProgress, GameStateResult>("G1")
                    .WithUserContext(new GameJobContext())
                    .WithCompleted(handler.OnCompletedAsync);
                await pipeline.StartAsync("G1", jobBuilder).Within();

                Assert.True(pipeline.IsExistedJob(new GameUser(null, "G1")));
                Assert.False(pipeline.IsExistedJob(new GameUser(null, "G2")));
                Assert.Contains(pipeline.GetUpdateChannel().StateJobs, job => job.GameId == "G1");
                Assert.Empty(pipeline.GetInstallChannel().StateJobs.Concat(pipeline.GetExecuteChannel().StateJobs));

                GatedUpdateProcessor.Gate.SetResult(true);
                Assert.Equal("completed:Playable", await done.Task.Within());
            }
        }
    }
}
