/*
 * Gives one EULA download location and file name, plus the app group codes it covers.
 */
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Contents
{
    public class EulaInfo
    {
        public IEnumerable<string> AppGroupCodes { get; set; }
        public string DownloadUri { get; set; }
        public string FileName { get; set; }
    }
}
