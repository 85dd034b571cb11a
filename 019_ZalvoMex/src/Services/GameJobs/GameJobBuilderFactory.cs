using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Builds game jobs that run on a shared pipeline.
    /// </summary>
    public class GameJobBuilderFactory : IGameJobBuilderFactory
    {
        private readonly IGameJobPipeline _gameJobPipeline;
    }
}
