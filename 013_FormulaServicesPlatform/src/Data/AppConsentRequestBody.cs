/*
 * Request body carrying consent term IDs, serialized as a JSON array under "term_ids".
 */
namespace Formula.Services.Platform.Data
{
    #region Using Directives
    
    using System.Collections.Generic;
    using Newtonsoft.Json;
    
    #endregion
    
    public class AppConsentRequestBody
    {
        [JsonProperty("term_ids")]
        public IEnumerable<string> TermIds { get; set; }
    }
}
