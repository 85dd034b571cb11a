/*
 * XML-bound check_before_run element whose use attribute means on when it equals "on", ignoring
 * case.
 */
using System;
using System.Xml.Serialization;

namespace Formula.Updaters.Data
{
    [XmlRoot("check_before_run")]
    public class CheckBeforeRun
    {
        [XmlAttribute("use")] public string Use { get; set; }

        public bool IsUse => string.Equals(Use, "on", StringComparison.OrdinalIgnoreCase);
    }
}
