/*
 * Holds a build's local data as two string arrays: its countries and its access roles.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Locals
{
    public class BuildLocalData
    {
        [JsonProperty("country")]
        public string[] Countries { get; set; }
        
        [JsonProperty("accessRoles")]
        public string[] AccessRoles { get; set; }
    }
}
