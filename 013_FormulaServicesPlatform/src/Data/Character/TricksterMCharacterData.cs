/*
 * Maps a single character record from JSON, with no paging wrapper, and derives clan membership
 * from the company id. Here server_id is an int, while the other character types map it as a
 * string.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
	/// <summary>
	/// 트릭스터M 캐릭터 정보
	/// </summary>
	public class TricksterMCharacterData
	{
		[JsonProperty("server_name")]
		public string ServerName { get; set; }

		[JsonProperty("class_name")]
		public string ClassName { get; set; }

		[JsonProperty("server_id")]
		public int ServerId { get; set; }

		[JsonProperty("class_id")]
		public string ClassId { get; set; }

		[JsonProperty("character_id")]
		public string CharacterId { get; set; }

		[JsonProperty("character_name")]
		public string CharacterName { get; set; }

		[JsonProperty("account_id")]
		public string AccountId { get; set; }

		[JsonProperty("company_id")]
		public string CompanyId { get; set; }

		[JsonProperty("company_name")]
		public string CompanyName { get; set; }


		[JsonProperty("level")]
		public int Level { get; set; }

		[JsonProperty("last_login")]
		public DateTime LastLogin { get; set; }
		
		/// <summary>
		/// Only a non-empty CompanyId other than exactly "0" means true, so "0" or null gives
		/// false.
		/// </summary>
		public bool HasClan => !String.IsNullOrEmpty(CompanyId) && !String.Equals(CompanyId, "0", StringComparison.Ordinal);
	}
}
