namespace Formula.Services.Platform.Services
{
	using System;
	using System.Threading.Tasks;
	using Formula.Services.Platform.Data;
	using Formula.Services;

	/// <summary>
	/// Internet Cafe 서비스 클래스
	/// </summary>
	public class InternetCafeService : ApiGateServiceBase, IInternetCafeService
	{
		#region Constant Fields
		/// <summary>
		/// 인터넷 카페 이용자 조회 URI
		/// </summary>
		private const string GetInternetCafeChargeUri = "/icafe/v1.0/me/charge";
		/// <summary>
		/// 인터넷 카페 과금 모드를 변경하는 URI
		/// 2016.05.25
		/// </summary>
		private const string SetInternetCafeChargeUri = "/icafe/v1.0/me/charge_mode";
		#endregion

		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="apiGate">API 게이트</param>
		public InternetCafeService(ApiGate apiGate)
			: base(apiGate)
		{
		}

		#region Methods
		/// <summary>
		/// 인터넷 카페 과금 여부, 과금 카페 코드 가져오기
		/// </summary>
		/// <param name="appId">app ID</param>
		/// <param name="userId">user ID</param>
		/// <returns>인터넷 카페 과금 결과</returns>
		public async Task<InternetCafeChargeResult> GetInternetCafeChargeAsync(string appId, string userId)
		{
			// Any exception from the request is swallowed, and the method returns null. Callers
			// must treat null as "unknown", not as "not chargeable".
			try
			{
				var uri = GetInternetCafeChargeUri + "?app_id=" + appId + "&user_id=" + userId;

				var result = await ApiGate.GetAsync<InternetCafeChargeResult>(uri).ConfigureAwait(false);
				return result;
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// 인터넷 카페 사용시 과금 여부 설정
		/// </summary>
		/// <param name="isCharge">과금 모드 여부</param>
		public async Task<UnitResult> SetInternetCafeChargeAsync(bool? isCharge)
		{
			try
			{
				// Convert.ToInt32 maps true to 1 and both false and null to 0, so a null isCharge
				// sends multi_charge_on=0, the same as turning the mode off.
				var uri = string.Format("{0}?multi_charge_on={1}",
					SetInternetCafeChargeUri,
					Convert.ToInt32(isCharge));
				var result = await ApiGate.PutAsync<UnitResult>(uri).ConfigureAwait(false);
				return result;
			}
			catch (Exception)
			{
			}
			// Null means the call failed. The exception is not rethrown.
			return null;
		}

		/// <summary>
		/// 패키지 게임 이용 여부
		/// </summary>
		public Task<bool> IsPlayableForPackageGameAsync(string appGroupCode)
		{
			// This method has no try/catch, so unlike the other two, gateway exceptions reach the
			// caller.
			return ApiGate.IsPlayableForPackageGameAsync(appGroupCode);
		}
		#endregion	
	}
}
