using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data
{
	/// <summary>
	/// Goods validity dates are parsed into DateTime, unlike GameGradeInfo, which keeps them as
	/// strings.
	/// </summary>
	public class GoodsInfo
	{
		/// <summary>
		/// 상품 ID
		/// </summary>
		[JsonProperty("display_goods_id")]
		public string GoodsId { get; set; }

		/// <summary>
		/// 유효 시작일 ( YYYYMMDDHHmmss )
		/// </summary>
		[JsonProperty("effective_from")]
		public DateTime? EffectiveFrom { get; set; }

		/// <summary>
		/// 유효 종료일 ( YYYYMMDDHHmmss )
		/// </summary>
		[JsonProperty("effective_to")]
		public DateTime? EffectiveTo { get; set; }
	}
}
