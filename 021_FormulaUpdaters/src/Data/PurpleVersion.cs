/*
 * Maps the purple_version text onto Value as a string, without parsing it.
 */
using System.Xml.Serialization;

namespace Formula.Updaters.Data
{
    [XmlRoot("purple_version")]
    public class PurpleVersion
    {
        [XmlText]
        public string Value { get; set; }

    }
}
