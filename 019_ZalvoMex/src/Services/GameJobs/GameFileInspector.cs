using Formula.Data.GameServices;
using Formula.Services.Platform.Data;
using Formula.Updaters.Data;
using ZalvoMex.Helpers;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// File check is an update run with its own error mapping.
    /// </summary>
    public class GameFileInspector : GameUpdater
    {
        private readonly ErrorMapperBase _errorMapper;
    }
}
