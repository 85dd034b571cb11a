/*
 * Holds an element's text as Uri; with no root attribute, the element name comes from the property
 * that holds it.
 */
using System.Xml.Serialization;

namespace Formula.Updaters.Data;

public class PackageInfo
{
    [XmlText] public string Uri { get; set; }
}
