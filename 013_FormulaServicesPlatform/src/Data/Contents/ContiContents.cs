/*
 * ContiContents pairs an AcceptLanguage value with a payload of any type T. ContiData is one
 * content record, and its markup, script and styles sit in a nested DomAttribute.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    public class ContiContents<T>
    {
        public string AcceptLanguage { get; set; }
        public T Data { get; set; }
    }

    public class ContiData
    {
        public string Service { get; set; }
        public string Alias { get; set; }
        public string AcceptLanguage { get; set; }
        public string ContentId { get; set; }
        public string Version { get; set; }
        public string CompliedResource { get; set; }
        public DomAttribute DomAttribute { get; set; }
        public bool Enabled { get; set; }
        public string GroupAlias { get; set; }
        public string SubAlias { get; set; }
    }
}
