/*
 * Generic envelope whose custom_data JSON value is deserialized into whatever type T the caller
 * picks.
 */
namespace Formula.Services.Platform.Data
{
    #region Using Directives

    using Newtonsoft.Json;

    #endregion
    
    public class AppConfigVersionResult<T>
    {
        #region Public Properties

        [JsonProperty("custom_data")]
        public T CustomData { get; set; }
        #endregion
    }
}
