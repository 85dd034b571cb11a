using System.Collections.Generic;
using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Resolves terms and EULA files.
    /// </summary>
    public interface ITermsFileManager
    {
        IEnumerable<TermsInfo> GetNcGlobalTermsInfos(IEnumerable<string> termsIds);
        /// <summary>
        /// The EULA file is found by app group code, in the country given (else this system's region's).
        /// </summary>
        Task<string> GetEulaFilePathAsync(string appGroupCode, string countryCode = null);
    }
}
