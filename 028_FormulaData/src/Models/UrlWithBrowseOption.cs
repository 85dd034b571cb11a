/*
 * Extends BrowsingUri with an external flag; System.Text.Json, not Json.NET, deserializes it
 * through the three-parameter JsonConstructor.
 */
using System.Text.Json.Serialization;

namespace Formula.Data.Models
{

    public class UrlWithBrowseOption : BrowsingUri
    {

        [JsonConstructor]
        public UrlWithBrowseOption(string uri, string param, bool isExternal) : base(uri, param)
        {
            IsExternal = isExternal;
        }

        public bool IsExternal { get; set; }
    }
}
