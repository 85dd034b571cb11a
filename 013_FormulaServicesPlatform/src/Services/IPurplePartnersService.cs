/*
 * Contract for loading game info for a country, with a locale that falls back to Locale.All when
 * omitted.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Extensions;
using Formula.Domain;
using Formula.Services.Platform.Data.Partners;

namespace Formula.Services.Platform.Services
{
    public interface IPurplePartnersService
    {
        Task<IEnumerable<GameInfo>> GetGameDataAsync(string country, Locale locale = Locale.All);
    }
}
