/*
 * The base of a chain of policy checks. Each validator holds its user, its game config and the API
 * gate, a successor, and an optional condition and action. Subclasses supply their own check
 * through ProcessAsync.
 */
using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;

namespace ZalvoMex.PolicyValidator
{
    public abstract partial class PolicyValidatorBase : IPolicyValidator
    {
        private readonly UserInfo _userInfo;
        private IPolicyValidator _nextValidator;
        private readonly ApiGate _apiGate;
        private readonly IGameConfig _gameConfig;
        private Func<bool> _condition;
        private Func<Task> _action;

        protected abstract Task<DeficientPolicy> ProcessAsync();

        // Nothing in the build runs a validator chain (the validators are out of it): unsupported.
        public Task<DeficientPolicy> ValidateAsync() => throw new NotSupportedException();

        public void SetNextValidator(IPolicyValidator nextValidator) => throw new NotSupportedException();
    }
}
