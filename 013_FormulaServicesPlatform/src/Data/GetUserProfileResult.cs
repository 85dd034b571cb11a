using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
	/// <summary>
	/// Profile codes use the numbers listed on each field; other values are not handled here.
	/// </summary>
	public class GetUserProfileResult
	{
		[JsonProperty(PropertyName = "user_id")]
		public string UserId { get; set; }

		/// <summary>
		///     성별 정보 0: 알수 없음, 1: 남자, 2: 여자
		/// </summary>
		[JsonProperty(PropertyName = "gender_code")]
		public int GenderCode { get; set; }

		/// <summary>
		///     법정생년월일 법정대리인 선택으로 만 14세에 도달하지 않은 경우 본인 동의 입력 값 “0000”(생년월일 정보에 0000LM or 0000MD 로 수집됨)
		/// </summary>
		[JsonProperty(PropertyName = "legal_birthday")]
		public string LegalBirthday { get; set; }

		/// <summary>
		///     나이 만 14세 미만: 0 만 14세 이상 ~ 20세 미만: 1 만 20세 이상: 2
		/// </summary>
		[JsonProperty(PropertyName = "age")]
		public int Age { get; set; }

        /// <summary>
		///     나이 만 14세 미만: 6 만 14세 이상 ~ 17세 미만 7 만 17세 이상: 8
		/// </summary>
		[JsonProperty(PropertyName = "calendar_age")]
        public int CalendarAge { get; set; }
    }
}
