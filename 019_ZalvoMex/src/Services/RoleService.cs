using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Models;
using ReactiveUI;

using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Gets user roles through the API gate.
    /// </summary>
    public class RoleService
    {
        /// <summary>
        /// All role requests go through this gate.
        /// </summary>
        private readonly ApiGate _apiGate;
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// The signed-in user's roles in an app (see <see cref="Formula.Data.Models.MyRoles"/>).
        /// </summary>
        private const string MyRolesUri = "/purple/v1.0/me/roles?app_id={0}";

        public RoleService(ApiGate apiGate, ILogHandler logHandler)
        {
            _apiGate = apiGate;
            _logHandler = logHandler;
        }

        /// <summary>
        /// The user's roles in the app; none when the gate cannot tell.
        /// </summary>
        public async Task<IList<MyRoles>> GetMyRolesAsync(string appId)
        {
            try
            {
                var roles = await _apiGate.GetAsync<List<int>>(string.Format(MyRolesUri, Uri.EscapeDataString(appId ?? string.Empty))).ConfigureAwait(false);
                return (roles ?? new List<int>()).Select(x => (MyRoles)x).ToList();
            }
            catch (Exception e)
            {
                _logHandler?.WriteException(e, nameof(GetMyRolesAsync));
                return new List<MyRoles>();
            }
        }
    }
}
