/*
 * Envelope for a proxy message: its id plus a raw JSON payload, which is converted into a typed
 * request only after the id is known.
 */
using Formula.Services.Platform.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Formula.Agents.PririTro.Models
{
    public class PurpleOnMessage
    {
        public MessageIdsFromProxy Id { get; set; }

        public JObject Data { get; set; }

        public override string ToString()
        {
            return $"Id: ({(int)Id}){Id} / data: {JsonConvertHelper.ToJsonString(Data, Formatting.None)}";
        }
    }
}
