using System;
using System.Threading.Tasks;
using Formula.States.Channels;
using Formula.States.Configuration;
using Formula.States.Data;
using Formula.States.Jobs;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// The state pipeline with an install, an update and an execute channel. Installs and updates
    /// run one at a time; game clients run side by side (multiplay).
    /// </summary>
    public class GameJobPipeline : StateJobPipeline, IGameJobPipeline
    {
        private const string InstallChannelId = "Install";

        private const string UpdateChannelId = "Update";

        private const string ExecuteChannelId = "Execute";

        public GameJobPipeline(ServiceFactory serviceFactory, Type[] installProcessorTypes, Type[] updateProcessorTypes, Type[] executeProcessorTypes,
            IStateJobChannelHandler updateChannelHandler = null)
            : base(c => c.WithFactory(serviceFactory)
                .RegisterChannel(CreateChannel<StateJobSequenceChannel>(InstallChannelId, installProcessorTypes, new StateJobChannelHandlerBase()))
                .RegisterChannel(CreateChannel<StateJobSequenceChannel>(UpdateChannelId, updateProcessorTypes, updateChannelHandler))
                .RegisterChannel(CreateChannel<StateJobParallelChannel>(ExecuteChannelId, executeProcessorTypes, new StateJobChannelHandlerBase())))
        {
        }

        public bool IsEventEnabled { get; set; }

        public IStateJobChannel GetInstallChannel() => GetChannel(InstallChannelId);

        public IStateJobChannel GetUpdateChannel() => GetChannel(UpdateChannelId);

        public IStateJobChannel GetExecuteChannel() => GetChannel(ExecuteChannelId);

        public Task StartAsync(string gameId, IStateJobBuilder<GameStateProgress, GameStateResult> builder, bool isForce = false) =>
            builder.StartAsync(new StateJobConfig(isForce));

        public bool IsExistedJob(GameUser gameUser) => Contains(gameUser.GameId);

        private static ChannelConfiguration CreateChannel<TChannel>(string channelId, Type[] processorTypes, IStateJobChannelHandler handler = null)
            where TChannel : IWorkableChannel, new()
        {
            var configuration = ChannelConfiguration.Create<TChannel>(processorTypes);
            configuration.ChannelId = channelId;
            configuration.SetHandler(handler);
            return configuration;
        }
    }
}
