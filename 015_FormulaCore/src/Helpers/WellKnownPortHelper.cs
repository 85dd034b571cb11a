using System;
using System.Collections.Generic;

namespace Formula.Core.Helpers
{
    /// <summary>
    /// PORT 프로토콜을 제공하는 유틸입니다.
    /// </summary>
    public static class WellKnownPortHelper
    {
        /// <summary>
        /// 포트에 해당하는 프로토콜을 제공합니다.
        /// 1024 미만의 잘 알려진 포트에 대해서만 유효하며 그 이상의 포트 번호에 대해서는 유효한 값을 반환할 수 없습니다.
        /// </summary>
        /// <param name="port">프로토콜을 조회할 포트 번호</param>
        /// <exception cref="ArgumentOutOfRangeException">포트 번호가 0보다 작거나 같은 경우</exception>
        /// <exception cref="ArgumentException">1024 미만의 포트이지만 정의되지 않은 포트인 경우</exception>
        /// <returns>포트에 해당하는 프로토콜. 정의되지 않았지만 1024 이상의 포트인 경우 빈 문자열을 반환합니다.</returns>
        public static string GetProtocol(int port)
        {
            // Zero and negatives are rejected before lookup.
            if (port <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(port));
            }

            if (_portToProtocolDic.TryGetValue(port, out var protocol))
            {
                return protocol;
            }

            // 1024 부터는 사용자가 정의한 포트를 사용할 수 있으므로 정의되지 않은 기본 포트가 아닐 수 있습니다.
            // 1024 이상의 포트에 대해서는 빈 문자열을 반환해서 예외가 발생하지 않게 합니다.
            if (port >= 1024)
            {
                return string.Empty;
            }

            // 잘 알려진 포트는 1024 미만의 포트를 말합니다.
            // 그러나 잘 알려진 포트가 아닌 경우(정의되지 않은 포트인 경우)에는 예외를 발생시킵니다.
            throw new ArgumentException("Port and protocol are not defined.");
        }

        /// <summary>
        /// Only 80 and 443 are listed, so any other port below 1024 throws.
        /// </summary>
        private static readonly Dictionary<int, string> _portToProtocolDic = new()
        {
            { 80, "http" },
            { 443, "https" }
        };
    }
}
