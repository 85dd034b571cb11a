/*
 * Holds the API gate, game config and user that validators are built with.
 */
using Formula.Data.Game;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;

namespace ZalvoMex.PolicyValidator
{
    public class PolicyValidatorFactory
    {
        private readonly ApiGate _apiGate;
        private readonly IGameConfig _gameConfig;
        private readonly UserInfo _userInfo;
    }
}
