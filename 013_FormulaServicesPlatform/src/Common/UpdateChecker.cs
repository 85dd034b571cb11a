/*
 * Declares NcCallback, a delegate that takes a single Reply and returns nothing, so a caller can
 * pass in a handler for a reply.
 */
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Services;
using Formula.Data.Game;
using Formula.Services.Platform.Sts;
using Formula.Services.Platform.Data.Login;
using Formula.Core;
using Newtonsoft.Json;
using Formula.Domain;
using Formula.Services.Log;
using Formula.Services.Log.Models;

namespace Formula.Services.Platform.Common
{
    public delegate void NcCallback(Reply reply);
}
