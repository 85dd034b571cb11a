using System;
using System.Linq;

namespace Formula.Services.Platform.Helpers
{
    /// <summary>
    /// GP 전송에 사용되는 Helper 들을 제공하기 위한 클래스
    /// </summary>
    public static class GPHelper
    {
        /// <summary>
        /// GP 전송에서 사용하는 SessionId 으로변경하기 위한 Method
        /// </summary>
        /// <param name="sessionId">SessionId</param>
        /// <returns>변경 완료된 SessionId 정보</returns>
        public static string ConvertToGpSessionId(string sessionId)
        {
            // Expects a hex string of at least 8 bytes, such as a GUID with dashes, which is 16
            // bytes. Shorter input throws IndexOutOfRangeException.
            if (string.IsNullOrEmpty(sessionId)) return string.Empty;

            // The dashes are removed so each character pair is one byte. An odd number of hex
            // digits fails in Convert.ToByte.
            var sessionIdByteArray = StringToByteArray(sessionId.Replace("-", string.Empty));

            var pidByteArray = new byte[sessionIdByteArray.Length];
            // Reverses bytes 0-3 and swaps the pairs 4-5 and 6-7, the byte order .NET uses for the
            // first three fields of a Guid. The remaining bytes are copied unchanged.
            pidByteArray[0] = sessionIdByteArray[3];
            pidByteArray[1] = sessionIdByteArray[2];
            pidByteArray[2] = sessionIdByteArray[1];
            pidByteArray[3] = sessionIdByteArray[0];
            pidByteArray[4] = sessionIdByteArray[5];
            pidByteArray[5] = sessionIdByteArray[4];
            pidByteArray[6] = sessionIdByteArray[7];
            pidByteArray[7] = sessionIdByteArray[6];

            for (var i = 8; i < sessionIdByteArray.Length; i++)
            {
                pidByteArray[i] = sessionIdByteArray[i];
            }

            // Keeps the first 32 hex digits, which is 16 bytes, in lowercase. Input of fewer than
            // 16 bytes makes Substring throw.
            return ByteArrayToString(pidByteArray).Substring(0, 32).ToLower();
        }

        /// <summary>
        /// String Data 를 ByteArray Data TypeArray Formatting 하기 위한 Method
        /// </summary>
        /// <param name="hex">Hex-String</param>
        /// <returns>ByteArray 로 Formatting 된 결과 값</returns>
        private static byte[] StringToByteArray(string hex)
        {
            // Takes characters two at a time at even offsets. For example, "0A1B" gives { 0x0A,
            // 0x1B }.
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        /// <summary>
        /// ByteArray Data 를 String Rawdata 형태를 변경하기 위한 Method
        /// </summary>
        /// <param name="ba">GpSessionId ByteArray 로 Formatting 된 데이터</param>
        /// <returns>ByteArray 를 String Raw data 형태로 Converting 된 데이터</returns>
        private static string ByteArrayToString(byte[] ba)
        {
            return BitConverter.ToString(ba).Replace("-", string.Empty);
        }
    }
}
