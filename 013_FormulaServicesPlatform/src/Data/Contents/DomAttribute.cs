/*
 * Holds one content item's HTML, script, CSS, SCSS and JSON data as raw strings.
 */
namespace Formula.Services.Platform.Data.Contents
{
    public class DomAttribute
    {
        public string Html { get; set; }
        public string Script { get; set; }
        public string Css { get; set; }
        public string Scss { get; set; }
        public string JsonData { get; set; }
    }
}
