/*
 * Mutable set of options with public setters, filled field by field before use. HasToken is
 * derived from Token, and ToString builds a one-line summary for logging.
 */
using System.Text;
using Formula.Core.Extensions;

namespace Formula.Agents.Models
{
    public class PurpleBoxParameter
    {
        public string Token { get; set; }
        
        public string PurpleBoxCode { get; set; }
        
        public string ServiceNetwork { get; set; }
        
        public string DeviceId { get; set; }
        
        public string Language { get; set; }
        
        public string CountryCode { get; set; }
        
        public bool IsLogin { get; set; }
        
        public bool ShowDevTools { get; set; }
        
        public bool Show { get; set; }
        
        public bool ServiceUpdate { get; set; }
        
        /// <summary>
        /// True only for a non-null, non-empty Token: "" gives false, and "a" gives true.
        /// </summary>
        public bool HasToken => !string.IsNullOrEmpty(Token);
        
        public int Delay { get; set; }

        /// <summary>
        /// Starts as an empty string, so ToString prints "Message: " rather than failing when no
        /// message is set.
        /// </summary>
        public string Message { get; set; } = string.Empty;

        public bool CheckOpenNotice { get; set; }

        public string UserStoreType { get; set; }

        /// <summary>
        /// Prints HasToken instead of the token itself. PurpleBoxCode, CountryCode, Delay and
        /// CheckOpenNotice are not included.
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder()
                .AppendBackWhiteSpace($"{nameof(HasToken)}: {HasToken},")
                .AppendBackWhiteSpace($"ServiceNetwork: {ServiceNetwork},")
                .AppendBackWhiteSpace($"DeviceId: {DeviceId},")
                .AppendBackWhiteSpace($"Language: {Language},")
                .AppendBackWhiteSpace($"{nameof(ShowDevTools)}: {ShowDevTools},")
                .AppendBackWhiteSpace($"{nameof(Show)}: {Show},")
                .AppendBackWhiteSpace($"{nameof(ServiceUpdate)}: {ServiceUpdate},")
                .AppendBackWhiteSpace($"{nameof(IsLogin)}: {IsLogin},")
                .AppendBackWhiteSpace($"UserStoreType: {UserStoreType},")
                .AppendBackWhiteSpace($"Message: {Message}")
                .ToString();
        }
    }
}
