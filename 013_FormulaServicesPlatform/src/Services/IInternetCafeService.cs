namespace Formula.Services.Platform.Services
{
	using System.Threading.Tasks;
	using Formula.Services.Platform.Data;

	/// <summary>
	/// 인터넷 카페 관련 서비스 구현 지원 인터페이스
	/// </summary>
	public interface IInternetCafeService
	{
		#region Methods
		/// <summary>
		/// 인터넷 카페 과금 여부, 과금 카페 코드 가져오기
		/// </summary>
		/// <param name="appId">app ID</param>
		/// <param name="userId">user ID</param>
		/// <returns>인터넷 카페 과금 결과</returns>
		Task<InternetCafeChargeResult> GetInternetCafeChargeAsync(string appId, string userId);

		/// <summary>
		/// 인터넷 카페 사용시 과금 여부 설정
		/// </summary>
		/// <param name="isCharge">과금 모드 여부</param>
		Task<UnitResult> SetInternetCafeChargeAsync(bool? isCharge);

		/// <summary>
		/// 패키지 게임 이용 여부
		/// </summary>
		Task<bool> IsPlayableForPackageGameAsync(string appGroupCode);
		#endregion	
	}
}
