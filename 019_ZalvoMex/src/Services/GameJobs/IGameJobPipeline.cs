using System;
using System.Threading.Tasks;
using Formula.States.Configuration;
using Formula.States.Channels;
using Formula.States.Jobs;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Pipeline with separate install, update and execute channels.
    /// </summary>
    public interface IGameJobPipeline : IDisposable, IStateJobPipeline
    {
        IStateJobChannel GetInstallChannel();

        IStateJobChannel GetUpdateChannel();

        IStateJobChannel GetExecuteChannel();

        /// <summary>
        /// 빌더를 사용하여 실행<br />
        /// 전용 런처 및 파트너를 사용하여 다른 타입 설치를 요청하는 경우 사용
        /// </summary>
        /// <see cref="GameInstallJobBuilder"/>
        Task StartAsync(string gameId, IStateJobBuilder<GameStateProgress, GameStateResult> builder, bool isForce = false);

        /// <summary>
        /// True when the user already has a job queued or running.
        /// </summary>
        bool IsExistedJob(GameUser gameUser);

        bool IsEventEnabled { get; set; }
    }
}
