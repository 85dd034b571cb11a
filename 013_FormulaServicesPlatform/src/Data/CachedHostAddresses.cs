using System;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// CLI 주소 캐시 저장소에 영속화되는 캐시 항목입니다.
    /// </summary>
    internal sealed class CachedHostAddresses
    {
        /// <summary>
        /// 필드를 초기화합니다.
        /// </summary>
        /// <param name="addresses">캐시된 CLI IPv4 주소 문자열입니다.</param>
        /// <param name="cachedAtUtc">캐시 작성 시각(UTC)입니다.</param>
        public CachedHostAddresses(string addresses, DateTime cachedAtUtc)
        {
            // Addresses are kept as one string, not a list.
            Addresses = addresses;
            // Callers should pass a UTC time, since the name promises UTC and nothing here
            // converts it.
            CachedAtUtc = cachedAtUtc;
        }

        /// <summary>캐시된 CLI IPv4 주소 문자열입니다.</summary>
        public string Addresses { get; }

        /// <summary>캐시 작성 시각(UTC)입니다.</summary>
        public DateTime CachedAtUtc { get; }
    }
}
