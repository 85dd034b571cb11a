using System.Xml.Serialization;

namespace Formula.Services.Platform.Sts.Data
{
    /// <summary>
    /// Push/RequestDeviceToken reply body.
    /// </summary>
    [XmlRoot("Reply")]
    public class PushTokenResult
    {
        public string Token { get; set; }

        public string UpdateKey { get; set; }
    }
}
