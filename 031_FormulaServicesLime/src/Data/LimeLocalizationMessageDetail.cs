/*
 * Adds text content and an optional JSON string to a push payload. The Optional setter parses the
 * string straight into DetailOptional, whose setter is private, so the two always change together.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class LimeLocalizationMessageDetail : LimePushDetail
    {
        private string _optional;

        public string Content { get; set; }

        public string Optional
        {
            get => _optional;
            set
            {
                _optional = value;
                try
                {
                    // All backslashes are removed first so an escaped string such as
                    // {\"locale\":\"en\"} parses; null, empty or unparsable input leaves
                    // DetailOptional null, and the setter never throws.
                    DetailOptional = string.IsNullOrEmpty(_optional)
                        ? null
                        : JsonConvert.DeserializeObject<LimePushDetailOptional>(_optional.Replace("\\", string.Empty));
                }
                catch (Exception)
                {
                    DetailOptional = null;
                }
            }
        }

        public LimePushDetailOptional DetailOptional { get; private set; }
    }
}
