/*
 * Immutable description of one terms entry, which Json.NET builds through its JsonConstructor when
 * TermsConfigParser reads the "terms" array; no value changes after construction.
 */
using Formula.Domain;
using Newtonsoft.Json;

namespace Formula.Data.Modules
{

    public class TermsConfig
    {

        [JsonConstructor]
        public TermsConfig(string id, TermsType type, string fileName, string displayTitle)
        {
            Id = id;
            Type = type;
            FileName = fileName;
            DisplayTitle = displayTitle;
        }

        public string Id { get; }

        public TermsType Type { get; }

        public string FileName { get; }

        public string DisplayTitle { get; }
    }
}
