/*
 * Carries up to four optional custom string parameters and a map of named long event values; all
 * default to null and can still be set after construction.
 */
using System.Collections.Generic;

namespace Formula.Services.Log.Models
{
    public class MapCustomParams
    {
        public MapCustomParams(string param1 = null, string param2 = null, string param3 = null, string param4 = null, IDictionary<string, long> eventValues = null)
        {
            Param1 = param1;
            Param2 = param2;
            Param3 = param3;
            Param4 = param4;
            // The dictionary reference is stored as given, so later changes the caller makes to it
            // show through here.
            EventValues = eventValues;
        }

        public string Param1 { get; set; }

        public string Param2 { get; set; }

        public string Param3 { get; set; }

        public string Param4 { get; set; }

        public IDictionary<string, long> EventValues { get; set; }
    }
}
