using System.Xml.Serialization;

namespace Formula.Services.Platform.Sts.Data
{
    /// <summary>
    /// Push/RefreshDeviceTokens reply body.
    /// </summary>
    [XmlRoot("Reply")]
    public class RefreshUpdateKeyResult
    {
        public string UpdateKey { get; set; }
    }
}
