/*
 * Holds a board article's alias, id, notice flag and timestamps, with the timestamps read through
 * UtcDateTimeConverter; EndDateTime picks one timestamp based on the notice flag.
 */
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data
{
	public class BoardArticle
	{
		[JsonConverter(typeof(UtcDateTimeConverter))]
		public DateTime? PostDateTime { get; set; }
		[JsonConverter(typeof(UtcDateTimeConverter))]
		public DateTime? UpdateDateTime { get; set; }
		
		public string BoardAlias { get; set; }
		public string ArticleId { get; set; }
		/// <summary>
		/// EndDateTime below has no fallback: a notice whose UpdateDateTime is null yields null
		/// even when PostDateTime is set.
		/// </summary>
		public bool IsNoticeArticle { get; set; }

		/// <summary>
		/// 실제 게시물 마감시간(공지일 경우, 수정된 시간을 기준으로...)
		/// </summary>
		public DateTime? EndDateTime => IsNoticeArticle ? UpdateDateTime : PostDateTime;
	}
}
