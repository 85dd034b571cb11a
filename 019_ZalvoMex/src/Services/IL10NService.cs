/*
 * Localization lookup by key, a key check, and replacement of the nested string dictionary.
 */
using System.Collections.Generic;

namespace ZalvoMex.Services
{
    public interface IL10NService
    {
        string GetValueOrKey(string key);
        bool HasKey(string key);
        void UpdateL10NDictionary(Dictionary<string, Dictionary<string, string>> l10NDictionary);
    }
}
