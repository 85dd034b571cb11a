/*
 * Reads the major_update text as an int, so text that is not a number makes deserialization fail.
 */
using System.Xml.Serialization;

namespace Formula.Updaters.Data
{
    [XmlRoot("major_update")]
    public class MajorUpdate
    {
        [XmlText]
        public int Value { get; set; }
    }
}
