using System.Xml.Serialization;

namespace Formula.Services.Platform.Sts.Data
{
    /// <summary>
    /// Push/RefreshDeviceTokens request body.
    /// </summary>
    [XmlRoot("Request")]
    public class RefreshUpdateKeyRequest
    {
        public string UpdateKey { get; set; }
    }
}
