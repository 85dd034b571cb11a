/*
 * Lists SSO and community domains; each DomainInfo holds only a regular expression pattern, kept
 * as an unparsed string.
 */
using Formula.Services.Platform.Data.Partners.KeySets;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Contents
{
    public class DomainConfig
    {
        public IEnumerable<DomainInfo> SsoDomain { get; set; }
        public IEnumerable<DomainInfo> CommunityDomain { get; set; }
    }

    public class DomainInfo
    {
        public string Regex { get; set; }
    }
}
