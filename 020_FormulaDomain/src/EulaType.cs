/*
 * Lists EULA kinds; every kind except None requires a consent check.
 */
namespace Formula.Domain
{
	public enum EulaType
	{
		None,
		General,
		WFA,
		S1,
		Demo,
		Trial,
	}

	public static class EulaTypeExtensions
	{
		public static bool NeedEulaConsentCheck( this EulaType eulaType )
		{
			return eulaType != EulaType.None;
		}
	}
}
