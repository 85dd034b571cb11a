/*
 * Contract for fetching the last game character data for a game pod from character URIs, an app
 * group code and a language code.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Platform.Data.Character;

namespace Formula.Services.Platform.Services
{
    public interface IGameDataService
    {
        Task<GameCharacterData> GetLastGameCharacterDataAsync(GamePods gamePod, IList<string> characterUris, string appGroupCode, string languageCode);
    }
}
