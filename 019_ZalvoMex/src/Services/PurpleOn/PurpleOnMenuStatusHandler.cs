using System;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services.Modules;

namespace ZalvoMex.Services.PurpleOn
{
    /// <summary>
    /// The <see cref="PurpleOnMenuStatusHandler"/> class.
    /// </summary>
    // ReSharper disable once HollowTypeName
    public class PurpleOnMenuStatusHandler : ModuleServiceMenuStatusHandler, IMenuStatusHandler
    {
        /// <summary>
        /// Menu handler that also follows remote-play context changes.
        /// </summary>
        private IDisposable _disposable;
        private PurpleOnContext _purpleOnContext;
        private PurpleOnMenuItem _purpleOnMenuItem;
    }
}
