using System.Xml.Serialization;

namespace Formula.Services.Platform.Sts.Reply
{
    /// <summary>
    /// Error body of an STS reply (&lt;Error code="" text="" /&gt;).
    /// </summary>
    [XmlRoot("Error")]
    public class StsErrorMessage
    {
        [XmlAttribute("text")]
        public string ErrorText { get; set; }
    }
}
