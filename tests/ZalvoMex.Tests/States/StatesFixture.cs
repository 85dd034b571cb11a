using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.States.Channels;
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Events.PubSub;
using Formula.States.Extensions.Autofac;
using Formula.States.Jobs;

namespace ZalvoMex.Tests.States
{
    public class StepContext
    {
        /// <summary>true finishes the job, false ends it with an error.</summary>
        public TaskCompletionSource<bool> Release { get; } = new TaskCompletionSource<bool>();
        public bool ThrowOnStart { get; set; }
    }

    /// <summary>Reports 50 on start, then 100 and its result once released.</summary>
    public class StepProcessor : ContextProcessorBase<StepContext, StateProgress, StateResult>
    {
        protected override void ValidateUserContext(StepContext userContext) { }

        protected override Task<bool> StartCoreAsync()
        {
            var context = GetUserContext();
            if (context.ThrowOnStart) throw new InvalidOperationException("cannot start");
            OnProgressChanged(new StateProgress(GameId, 50));
            context.Release.Task.ContinueWith(t =>
            {
                OnProgressChanged(new StateProgress(GameId, 100));
                OnCompleted(t.Result ? new StateResult(GameId) : new StateResult(GameId, new StateJobError("disk full", 7)));
            }, TaskScheduler.Default);
            return Task.FromResult(true);
        }

        protected override Task<bool> PauseCoreAsync() => Task.FromResult(true);
    }

    public class SequenceProcessor : StepProcessor { }

    public class ParallelProcessor : StepProcessor { }

    public class GameEvent : IStateEvent
    {
        public GameEvent(string gameId) { GameId = gameId; }
        public string GameId { get; }
    }

    public class EventRecorder
    {
        public ConcurrentQueue<string> Seen { get; } = new ConcurrentQueue<string>();
    }

    /// <summary>Found by AddStates' assembly scan.</summary>
    public class GameEventHandler : PubSubStateEventHandlerBase, IStateEventHandler<GameEvent>
    {
        private readonly EventRecorder _recorder;

        public GameEventHandler(IPubSubHub hub, EventRecorder recorder) : base(hub) { _recorder = recorder; }

        public void Handle(GameEvent stateEvent) => _recorder.Seen.Enqueue(stateEvent.GameId);
    }

    public class RecordingChannelHandler : StateJobChannelHandlerBase
    {
        public ConcurrentQueue<string> Errors { get; } = new ConcurrentQueue<string>();

        public override Task OnErrorAsync(StateJobActionContext context)
        {
            Errors.Enqueue(context.StateJob.GameId);
            return base.OnErrorAsync(context);
        }
    }

    /// <summary>
    /// A container set up with AddStates and a pipeline with a sequence and a parallel channel, built
    /// through it; jobs log "game:progress" and "game:status" in the order they arrive.
    /// </summary>
    public sealed class StatesFixture : IDisposable
    {
        public StatesFixture(Action<StateChannelException> errorHandler = null)
        {
            var builder = new ContainerBuilder();
            builder.AddStates(typeof(StatesFixture).Assembly);
            builder.RegisterInstance(Recorder);
            builder.RegisterType<SequenceProcessor>();
            builder.RegisterType<ParallelProcessor>();
            Container = builder.Build();

            var sequence = ChannelConfiguration.Create<StateJobSequenceChannel>(typeof(SequenceProcessor));
            sequence.SetHandler(Handler);
            var parallel = ChannelConfiguration.Create<StateJobParallelChannel>(typeof(ParallelProcessor));
            parallel.SetHandler(Handler);
            Pipeline = new StateJobPipeline(c => c.WithFactory(t => Container.Resolve(t))
                                                  .WithErrorHandler(errorHandler)
                                                  .RegisterChannel(sequence)
                                                  .RegisterChannel(parallel));
        }

        public IContainer Container { get; }
        public StateJobPipeline Pipeline { get; }
        public EventRecorder Recorder { get; } = new EventRecorder();
        public RecordingChannelHandler Handler { get; } = new RecordingChannelHandler();
        public ConcurrentQueue<string> Log { get; } = new ConcurrentQueue<string>();
        public Dictionary<string, StepContext> Contexts { get; } = new Dictionary<string, StepContext>();
        public Dictionary<string, TaskCompletionSource<StateResult>> Done { get; } = new Dictionary<string, TaskCompletionSource<StateResult>>();

        public Task StartAsync<TProcessor>(string gameId, bool throwOnStart = false)
            where TProcessor : class, IStateProcessor<StateProgress, StateResult>
        {
            var context = Contexts[gameId] = new StepContext { ThrowOnStart = throwOnStart };
            var done = Done[gameId] = new TaskCompletionSource<StateResult>();
            return Pipeline.GetStateJobBuilder<TProcessor>(gameId)
                .WithProgress(p => Log.Enqueue(gameId + ":" + p.TotalProgress))
                .WithCompleted(r =>
                {
                    Log.Enqueue(gameId + ":" + r.JobStatus);
                    if (r.JobStatus == JobStatus.Succeed || r.JobStatus == JobStatus.Fail) done.TrySetResult(r);
                })
                .StartAsync(context, new StateJobConfig())
                .Within();
        }

        public JobStatus Status(string gameId) => Pipeline.GetStateJob(gameId).CurrentStatus;

        public void Dispose()
        {
            Pipeline.Dispose();
            Container.Dispose();
        }
    }

    public static class TaskTimeout
    {
        public static async Task<T> Within<T>(this Task<T> task)
        {
            await Within((Task)task);
            return task.Result;
        }

        public static async Task Within(this Task task)
        {
            if (await Task.WhenAny(task, Task.Delay(TimeSpan.FromSeconds(20))) != task)
                throw new TimeoutException();
            await task;
        }
    }
}
