using System.Xml.Serialization;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Push/Message notification body; Message holds the JSON of a MapPushMessageInfo.
    /// </summary>
    [XmlRoot("Message")]
    public class MapPushMessage
    {
        [XmlText]
        public string Message { get; set; }
    }
}
