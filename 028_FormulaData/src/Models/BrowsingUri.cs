namespace Formula.Data.Models
{
    /// <summary>
    /// A web address opened in a browser, with its query parameter.
    /// </summary>
    public class BrowsingUri
    {
        public BrowsingUri(string uri, string param)
        {
            Uri = uri;
            Param = param;
        }

        public string Uri { get; }

        public string Param { get; }
    }
}
