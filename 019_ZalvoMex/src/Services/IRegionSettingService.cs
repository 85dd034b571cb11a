/*
 * Resolves a Locale for a game pod or a config URI. The lookup uses dictionaries supplied through
 * UpdateDictionary, keyed by game pod or by string.
 */
using System.Collections.Generic;
using Formula.Data.Game;
using Formula.Domain;

namespace ZalvoMex.Services
{
    public interface IRegionSettingService
    {
        Locale GetLocale(GamePods gamePod);
        Locale GetLocale(string configUri);
        void UpdateDictionary(Dictionary<GamePods, Dictionary<Locale, Locale>> dictionary);
        void UpdateDictionary(Dictionary<string, Dictionary<Locale, Locale>> dictionary);
    }
}
