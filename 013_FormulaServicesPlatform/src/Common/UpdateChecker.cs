using Formula.Services.Platform.Data;
using Formula.Services.Platform.Services;
using Formula.Data.Game;
using Formula.Services.Platform.Sts;
using Formula.Services.Platform.Data.Routes;
using Formula.Data.Http;
using Formula.Core.Diagnostics;
using Formula.Services.Platform.Helper;
using Formula.Data.Services.Core;
using Formula.Services.Platform.Data.Login;
using Formula.Core;
using Newtonsoft.Json;
using Formula.Services.Platform.Data.App;
using Formula.Domain;
using Formula.Services.Log;
using Formula.Services.Platform.Helper.WindowsApi;
using Formula.Services.Log.Models;
using Formula.View.Core.Platform;
using Formula.View.Core.Common;
using Formula.Services.Platform.Data.NgfRoot;

namespace Formula.Services.Platform.Common
{
    /// <summary>
    /// Callback that receives a Reply from the session channel.
    /// </summary>
    public delegate void NcCallback(Reply reply);
}
