using System.Xml.Serialization;

namespace Formula.Services.Platform.Sts.Data
{
    /// <summary>
    /// Push/RequestDeviceToken request body.
    /// </summary>
    [XmlRoot("Request")]
    public class PushTokenRequest
    {
        public string AppId { get; set; }

        public string UpdateKey { get; set; }
    }
}
