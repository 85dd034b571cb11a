namespace Formula.Services.Helpers
{
	/// <summary>
	/// Provides helper functions for parse operations.
	/// </summary>
	public static class ParseHelper
	{
		/// <summary>
		/// Converts the String representation of a number to its 32-bit signed integer equivalent. A return value indicates whether the conversion succeeded or failed.
		/// </summary>
		/// <remarks>
		/// This method does not throw an exception if the conversion fails.
		/// </remarks>
		/// <param name="valueString">A string containing a number to convert. The string is interpreted using the Int32.TryParse(String, Int32) format.</param>
		/// <param name="defaultValue">The default value returned when conversion is failed.</param>
		/// <returns>The converted value; otherwise, the default value.</returns>
		public static int ParseIntOrDefault(string valueString, int defaultValue = 0)
		{
			int value = 0;
			// TryParse uses the current culture and allows surrounding whitespace and a sign. So "
			// -7" gives -7, while null, "abc" or "2147483648" give defaultValue.
			if (int.TryParse(valueString, out value))
				return value;
			return defaultValue;
		}
	}
}
