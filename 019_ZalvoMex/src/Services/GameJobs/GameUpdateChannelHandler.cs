/*
 * A state job channel handler that keeps an update center context supplier from its constructor;
 * it overrides nothing of StateJobChannelHandlerBase.
 */
using Formula.Data.GameServices;
using Formula.States.Channels;
using ZalvoMex.Models;
using Formula.Services.Log.Extensions;
using Formula.Core.Handlers;
using Formula.Services.Log.Handlers;
using Formula.Core.Types;
using System.Windows;
using ZalvoMex.Services.Script;
using ZalvoMex.Services.UpdateCenter;

using VM = ZalvoMex.ViewModels;

namespace ZalvoMex.Services.GameJobs
{
    public class GameUpdateChannelHandler : StateJobChannelHandlerBase
    {
        private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;

        public GameUpdateChannelHandler(IUpdateCenterContextSupplier updateCenterContextSupplier)
        {
            _updateCenterContextSupplier = updateCenterContextSupplier;
        }
    }
}
