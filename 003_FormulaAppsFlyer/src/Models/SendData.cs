/*
 * Snapshot of the final URI and JSON body, handed to the optional callback just before a post.
 */
namespace Formula.AppsFlyer.Models
{
    public class SendData
    {
        public SendData(string uri, string content)
        {
            Uri = uri;
            Content = content;
        }

        public string Uri { get; }
        public string Content { get; }

        public override string ToString()
        {
            return $"Uri: {Uri}, Content: {Content}";
        }
    }
}
