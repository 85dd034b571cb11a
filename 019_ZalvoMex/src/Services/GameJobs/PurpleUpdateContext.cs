using Formula.Data.Models;
using ZalvoMex.Models;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Context for updating the launcher itself.
    /// </summary>
    public class PurpleUpdateContext : GameJobContext
    {
        private readonly ISelfUpdateTaskHandler _selfUpdateTaskHandler;
    }
}
