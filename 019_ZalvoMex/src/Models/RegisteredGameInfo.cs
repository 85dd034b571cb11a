/*
 * A stored record of a registered game id and an installation-error flag, serialized by its
 * private fields.
 */
using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    [JsonObject(MemberSerialization.Fields)]
    public class RegisteredGameInfo
    {
        private string _registeredGameId;
        private bool _isInstallationError;

        /// <summary>
        /// Lets Json.NET create an empty instance and then fill the fields directly.
        /// </summary>
        [JsonConstructor]
        private RegisteredGameInfo()
        {
        }

        public RegisteredGameInfo(string registeredGameId)
        {
            _registeredGameId = registeredGameId;
        }

        public string RegisteredGameId => _registeredGameId;
    }
}
