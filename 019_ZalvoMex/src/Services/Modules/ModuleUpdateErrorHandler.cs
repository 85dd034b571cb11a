/*
 * An update error handler for modules that keeps the update error, a module update handler and the
 * update mode it was created with.
 */
using System.Collections.Concurrent;
using Formula.Data.Game;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Updaters.Data;
using Formula.Updaters.Extensions;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleUpdateErrorHandler"/> class.
    /// </summary>
    /// <seealso cref="IUpdateErrorHandler" />
    public class ModuleUpdateErrorHandler : IUpdateErrorHandler
    {
        private readonly UpdateError _error;
        private readonly IModuleUpdateHandler _moduleUpdateHandler;
        private readonly UpdateMode _updateMode;
    }
}
