/*
 * Maps the installer_args root's text content onto Value as a string.
 */
using System.Xml.Serialization;

namespace Formula.Updaters.Data
{
    [XmlRoot("installer_args")]
    public class InstallerArgs
    {
        [XmlText] 
        public string Value { get; set; }
    }
}
