using System;
using System.Linq;

namespace Formula.Services.Helpers
{
	/// <summary>
	/// Provides GP (global platform) related helper functions.
	/// </summary>
	public static class GPHelper
	{
		/// <summary>
		/// Converts a TransID(returned by session get method of the IStsService) to session id that GMS can recognize.
		/// </summary>
		/// <remarks>
		/// GPC uses the session id does not have '-' character. So, it needs conversion to use HW session id. NG just return empty string for all conversions to reduce cost and keep its compatibility.
		/// </remarks>
		/// <seealso cref="Formula.Services.Sts.IStsService"/>
		/// <param name="sessionId">GUID-Formatted Id from session string (not include '-' character).</param>
		/// <returns>Returns converted session id; otherwise, empty string.</returns>
		public static string ConvertToGpSessionId(string sessionId)
		{
			if (String.IsNullOrEmpty(sessionId))
				return String.Empty;

			// Dashes are stripped, so a GUID with or without '-' both work. The hex must have an
			// even length and valid digits, or StringToByteArray throws.
			var rawSession = StringToByteArray(sessionId.Replace("-", String.Empty));
			var converted = new byte[rawSession.Length];

			// The first four bytes are reversed, then bytes 4-5 and 6-7 are swapped, and the rest
			// is kept. For example, 00112233445566778899aabbccddeeff becomes
			// 33221100554477668899aabbccddeeff.
			converted[0] = rawSession[3];
			converted[1] = rawSession[2];
			converted[2] = rawSession[1];
			converted[3] = rawSession[0];
			converted[4] = rawSession[5];
			converted[5] = rawSession[4];
			converted[6] = rawSession[7];
			converted[7] = rawSession[6];

			for (int i = 8; i < rawSession.Length; i++)
				converted[i] = rawSession[i];

			// BitConverter yields upper-case hex, so it is lowered. Substring(0, 32) needs at
			// least 16 bytes of input and drops anything longer.
			return ByteArrayToString(converted).Substring(0, 32).ToLower();
		}

		private static byte[] StringToByteArray(string hex)
		{
			// Each even index reads two hex characters, so "0aFF" becomes { 0x0A, 0xFF }.
			return Enumerable.Range(0, hex.Length)
					 .Where(x => x % 2 == 0)
					 .Select(x => System.Convert.ToByte(hex.Substring(x, 2), 16))
					 .ToArray();
		}

		private static string ByteArrayToString(byte[] ba)
		{
			return System.BitConverter.ToString(ba).Replace("-", String.Empty);
		}
	}
}
