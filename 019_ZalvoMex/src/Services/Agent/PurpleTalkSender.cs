using Formula.Agents.Models;
using Formula.Domain;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Talk sender with custom JSON settings.
    /// </summary>
    public class PurpleTalkSender : PurpleBoxSender, IPurpleTalkSender
    {
        /// <summary>
        /// Serialiser settings for outgoing messages.
        /// </summary>
        private readonly JsonSerializerSettings _settings;
    }
}
