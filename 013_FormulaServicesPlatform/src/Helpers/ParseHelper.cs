/*
 * Wraps int.TryParse so that bad input yields a caller-chosen default instead of an exception.
 */
namespace Formula.Services.Platform.Helpers
{
	/// <summary>
	/// 문자열 변환을 쉽게해주는 메서드를 제공합니다.
	/// </summary>
	public static class ParseHelper
	{
		#region Public Methods and Operators

		/// <summary>
		/// 정수로 반환합니다. 정의할 수 없는 문자열의 경우 default 값으로 0을 반환합니다.
		/// </summary>
		/// <param name="valueString">The value.</param>
		/// <param name="defaultValue"></param>
		/// <returns>결과값</returns>
		public static int ParseIntOrDefault(string valueString, int defaultValue = 0)
		{
			int resultValue;
			// Null, empty, "12a" and out-of-range text such as "2147483648" all return
			// defaultValue; surrounding whitespace is accepted.
			if (int.TryParse(valueString, out resultValue))
			{
				return resultValue;
			}

			return defaultValue;
		}
		#endregion
	}
}
