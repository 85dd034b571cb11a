using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    /// <summary>
    /// Registered game id, with an installation error flag.
    /// </summary>
    [JsonObject(MemberSerialization.Fields)]
    public class RegisteredGameInfo
    {
        private string _registeredGameId;
        private bool _isInstallationError;
    }
}
