/*
 * JSON shapes for a second character listing and a clan record. The outer type wraps a total count
 * and the "contents" array, each inner item maps one character, and a separate type maps a clan's
 * fields. None of the DateTime properties here set null handling. Only the character item computes
 * anything: a class key built from its class and gender numbers.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Character 
{
	/// <summary>
	///  리니지W 캐릭터 전체 정보
	/// </summary>
	public class LineageWCharacterData
	{
		[JsonProperty("total_count")]
		public int TotalCount { get; set; }

		[JsonProperty("contents")]
		public IEnumerable<LineageWCharacterInnerData> CharacterInfos { get; set; }
	}

	/// <summary>
	/// 리니지W 캐릭터 정보
	/// </summary>
	public class LineageWCharacterInnerData
	{
		[JsonProperty("account_id")]
		public string AccountId { get; set; }

		[JsonProperty("character_id")]
		public string CharacterId { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("game_class")]
		public int GameClass { get; set; }

		[JsonProperty("gender")]
		public int Gender { get; set; }

		[JsonProperty("server_id")]
		public string ServerId { get; set; }

		[JsonProperty("server_name")]
		public string ServerName { get; set; }

		[JsonProperty("level")]
		public int Level { get; set; }

		/// <summary>
		/// Mapped as a double, so a fractional value such as 45.5 survives deserialization.
		/// </summary>
		[JsonProperty("experience_percentage")]
		public double ExperiencePercentage { get; set; }

		[JsonProperty("alignment")]
		public int Alignment { get; set; }

		[JsonProperty("create_time")]
		public DateTime CreateTime { get; set; }

		[JsonProperty("last_login_date")]
		public DateTime LastLoginTime { get; set; }

		[JsonProperty("last_logout_date")]
		public DateTime LastLogoutTime { get; set; }
		/// <summary>
		/// Example: game_class 3 and gender 1 give "3_1". Both parts are always present, and no
		/// awake suffix is added.
		/// </summary>
		public string ClassId => $"{GameClass}_{Gender}";
	}
	/// <summary>
	/// Maps a clan record. It shares the server_id and server_name fields with the character item,
	/// but no property in this file links the two types.
	/// </summary>
	public class LineageWClanData
	{
		[JsonProperty("clan_id")]
		public string ClanId { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }
		
		[JsonProperty("server_id")]
		public string ServerId { get; set; }

		[JsonProperty("server_name")]
		public string ServerName { get; set; }
		
		[JsonProperty("max_member_count")]
		public int MaxMemberCount { get; set; }

		[JsonProperty("memo")]
		public string Memo { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("enter_type_id")]
		public int EnterTypeId { get; set; }

		[JsonProperty("create_date")]
		public DateTime CreateDate { get; set; }

		[JsonProperty("rank")]
		public int Rank { get; set; }

		[JsonProperty("level")]
		public int Level { get; set; }

		[JsonProperty("member_count")]
		public int MemberCount { get; set; }

		[JsonProperty("monarch_character_id")]
		public string MonarchCharacterId { get; set; }

		[JsonProperty("monarch_character_name")]
		public string MonarchCharacterName { get; set; }
		
		[JsonProperty("monarch_character_class")]
		public int MonarchCharacterClass { get; set; }
	}
}
