/*
 * Plain data for a move in a PurpleTalkParameter: a destination URL, a channel and an actor name.
 * The properties are simple get/set wrappers with no validation, so any of them may be null.
 */
using Newtonsoft.Json.Linq;
namespace ZalvoMex.Models.PurpleTalk
{

    public class MoveInfo
    {
        private string _destinationUrl;
        private string _channel;
        private string _actorName;

        public string DestinationUrl
        {
            get
            {
                return this._destinationUrl;
            }
            set
            {
                this._destinationUrl = value;
            }
        }

        public string Channel
        {
            get
            {
                return this._channel;
            }
            set
            {
                this._channel = value;
            }
        }

        public string ActorName
        {
            get
            {
                return this._actorName;
            }
            set
            {
                this._actorName = value;
            }
        }
    }
}
