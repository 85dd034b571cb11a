/*
 * Fetches the launcher game list from the Purple Partners API through ApiGate, filling the country
 * and the locale code into a fixed request path that asks for the launcher key set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Domain;
using Formula.Services.Platform.Data.Partners;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    public class PurplePartnersService : IPurplePartnersService
    {
        /// <summary>
        /// {0} takes the country and {1} takes the locale's code from GetCode; for example, country
        /// "KR" gives "country=KR".
        /// </summary>
        private const string GameDataListUri = "/purple/v1.0/games?country={0}&locale={1}&keySets=launcher";

        private readonly ApiGate _apiGate;
        private readonly Log.Handlers.ILogHandler _logHandler;

        public PurplePartnersService(ApiGate apiGate, Log.Handlers.ILogHandler logHandler)
        {
            _apiGate = apiGate ?? throw new System.ArgumentNullException(nameof(apiGate));
            _logHandler = logHandler ?? throw new System.ArgumentNullException(nameof(logHandler));
        }

        /// <summary>
        /// The locale defaults to ko_KR. Any exception, whether from the request or from
        /// deserialization, is swallowed and returned as null, so callers cannot tell a failure
        /// apart from a null response.
        /// </summary>
        public async Task<IEnumerable<GameInfo>> GetGameDataAsync(string country, Locale locale = Locale.ko_KR)
        {
            try
            {
                return await _apiGate.GetAsync<List<GameInfo>>(string.Format(GameDataListUri, country, locale.GetCode())).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
