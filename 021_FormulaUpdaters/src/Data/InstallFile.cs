/*
 * Maps the install_file root's text content onto Value as a string.
 */
using System.Xml.Serialization;

namespace Formula.Updaters.Data
{
    [XmlRoot("install_file")]
    public class InstallFile
    {
        [XmlText]
        public string Value { get; set; }
    }
}
