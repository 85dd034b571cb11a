using System.Text.RegularExpressions;
using Formula.Services.Platform.Data.SecondaryAuth;

namespace Formula.Services.Helpers
{
	/// <summary>
	/// IP authentication code validation helper.
	/// </summary>
	public static class IpAuthCodeValidator
	{
		/// <summary>
		/// Gets the IP authentication valid code length.
		/// </summary>
		public const int IpAuthCodeLength = 6;

		/// <summary>
		/// Validate the IP authentication code that is whether valid or not.
		/// </summary>
		/// <param name="ipAuthCode">ip authentication code</param>
		/// <returns>validation result</returns>
		public static IpAuthCodeValidateResult Validate(string ipAuthCode)
		{
			// Checks run in the order empty, then length, then digits. So "12345" gives
			// InvalidLength and "12a456" gives InvalidFormat.
			if (string.IsNullOrEmpty(ipAuthCode))
			{
				return IpAuthCodeValidateResult.InvalidEmtpy;
			}

			if (ipAuthCode.Length != IpAuthCodeLength)
			{
				return IpAuthCodeValidateResult.InvalidLength;
			}

			// In .NET, \d matches any Unicode decimal digit, not only 0-9.
			return Regex.IsMatch(ipAuthCode, "^\\d+$")
						? IpAuthCodeValidateResult.Valid
						: IpAuthCodeValidateResult.InvalidFormat;
		}
	}
}
