using ZalvoMex.Models;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleStateHandler"/> class.
    /// </summary>
    // ReSharper disable once ClassNeverInstantiated.Global
    public class ModuleStateHandler : IModuleStateHandler
    {
        /// <summary>
        /// Writes state changes into the matching module context.
        /// </summary>
        private readonly IModuleServiceContextManager _moduleServiceContextManager;
    }
}
