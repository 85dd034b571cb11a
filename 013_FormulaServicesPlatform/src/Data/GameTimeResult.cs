/*
 * Wraps schedule_data, which is kept as an unparsed string.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
	public class GameTimeResult
	{
		[JsonProperty(PropertyName = "schedule_data")]
		public string ScheduleData { get; set; }
	}
}
