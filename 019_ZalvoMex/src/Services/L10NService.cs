/*
 * Holds localisation text as a nested string-to-string dictionary.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace ZalvoMex.Services
{
    public class L10NService : IL10NService
    {
        private Dictionary<string, Dictionary<string, string>> _l10NDictionary;
    }
}
