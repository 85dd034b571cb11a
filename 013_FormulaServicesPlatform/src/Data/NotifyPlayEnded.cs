using System.Xml.Serialization;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Play/NotifyPlayEnded notification body.
    /// </summary>
    [XmlRoot("Notify")]
    public class NotifyPlayEnded
    {
    }
}
