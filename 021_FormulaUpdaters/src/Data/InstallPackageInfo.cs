/*
 * Maps an install_package XML document onto one PackageInfo property per prerequisite, using the
 * element name given in each XmlElement attribute. Each PackageInfo holds that element's text as
 * its Uri. An element missing from the XML leaves its property null, so callers must check before
 * use.
 */
using System.Xml.Serialization;

namespace Formula.Updaters.Data;

[XmlRoot("install_package")]
public class InstallPackageInfo
{
    [XmlElement("vc2012_x86")] public PackageInfo VC2012RedistX86 { get; set; }

    [XmlElement("vc2012_x64")] public PackageInfo VC2012RedistX64 { get; set; }

    [XmlElement("vc2015_x86")] public PackageInfo VC2015RedistX86 { get; set; }

    [XmlElement("vc2015_x64")] public PackageInfo VC2015RedistX64 { get; set; }

    [XmlElement("vc2017_x86")] public PackageInfo VC2017RedistX86 { get; set; }

    [XmlElement("vc2017_x64")] public PackageInfo VC2017RedistX64 { get; set; }

    [XmlElement("vc2019_x86")] public PackageInfo VC2019RedistX86 { get; set; }

    [XmlElement("vc2019_x64")] public PackageInfo VC2019RedistX64 { get; set; }

    [XmlElement("vc2022_x86")] public PackageInfo VC2022RedistX86 { get; set; }

    [XmlElement("vc2022_x64")] public PackageInfo VC2022RedistX64 { get; set; }

    /// <summary>
    /// This element is separate from vc2022_x64, so a document can supply both and each binds to
    /// its own property.
    /// </summary>
    [XmlElement("vc2022_x64_1442")] public PackageInfo VC2022RedistX64_1442 { get; set; }

    [XmlElement("vc2022_x86_latest")] public PackageInfo VC2022RedistX86_Latest { get; set; }

    [XmlElement("vc2022_x64_latest")] public PackageInfo VC2022RedistX64_Latest { get; set; }
    
    [XmlElement("vc2026_x86")] public PackageInfo VC2026RedistX86 { get; set; }

    [XmlElement("vc2026_x64")] public PackageInfo VC2026RedistX64 { get; set; }

    [XmlElement("webview2")] public PackageInfo WebView2 { get; set; }

    [XmlElement("directx")] public PackageInfo DirectX { get; set; }

    /// <summary>
    /// XmlSerializer matches names case-sensitively, so the mixed case here must match the XML
    /// exactly.
    /// </summary>
    [XmlElement("UEPrereq_x64")] public PackageInfo UEPrereqX64 { get; set; }

    [XmlElement("UEPrereq_x64_421")]
    public PackageInfo UEPrereqX64_421 { get; set; }

    [XmlElement("UEPrereq_x64_53")]
    public PackageInfo UEPrereqX64_53 { get; set; }
}
