/*
 * Holds the authentication token read from an XML element named Reply.
 */
using System.Xml.Serialization;

namespace Formula.Services.Platform.Data
{
    [XmlRoot("Reply")]
    public class AuthRequestTokenResult
    {
        public string AuthnToken { get; set; }
    }
}
