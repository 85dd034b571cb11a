/*
 * Message ids that arrive from the proxy. Each id except None and Debug carries a PurpleOnModel
 * attribute naming the request type its payload maps to. All of those end in 2, and most sit one
 * above the MessageIdsToProxy id of the same feature, e.g. PurpleOnStatus is 402 here and 401
 * there; NotifyMessage and PurpleControl have no outgoing counterpart.
 */
using Formula.Agents.PririTro.Attributes;

namespace Formula.Agents.PririTro.Models
{
    public enum MessageIdsFromProxy
    {
        None = 0,
        Debug = 1,

        [PurpleOnModel(typeof(MultiAccountInfoRequest))]
        MultiAccountInfo = 102,

        [PurpleOnModel(typeof(PurpleOnStatusRequest))]
        PurpleOnStatus = 402,

        [PurpleOnModel(typeof(NotifyMessageRequest))]
        NotifyMessage = 502,

        [PurpleOnModel(typeof(GameControlRequest))]
        GameControl = 602,

        [PurpleOnModel(typeof(PurpleControlRequest))]
        PurpleControl = 702,

        [PurpleOnModel(typeof(LoginTokenRequest))]
        LoginToken = 802,

        [PurpleOnModel(typeof(StreamingRequest))]
        Streaming = 1002,

        [PurpleOnModel(typeof(PurpleConfigRequest))]
        PurpleConfig = 1102,

        [PurpleOnModel(typeof(PurpleStatusRequest))]
        PurpleStatus = 1202
    }
}
