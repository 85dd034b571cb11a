using Formula.Services.Platform.Data.Contents;

namespace Formula.Services.Platform.Data.PurpleConsole.Response
{
    /// <summary>
    /// Holds terms shared by every country together with per-country terms.
    /// </summary>
    public sealed class TermsResponse
    {
        /// <summary>
        /// Terms that apply regardless of country.
        /// </summary>
        public TermsConfig[] Common { get; set; }

        /// <summary>
        /// Country Code 가 key 인 Terms 리스트입니다.
        /// Key 는 "[Country Code]_[Choice]"의 형태의 string 입니다.
        /// </summary>
        public TermsConfig[] Countries { get; set; }
    }
}
