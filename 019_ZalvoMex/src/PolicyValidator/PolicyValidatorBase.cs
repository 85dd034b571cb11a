using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;

namespace ZalvoMex.PolicyValidator
{
    public abstract partial class PolicyValidatorBase : IPolicyValidator
    {
        /// <summary>
        /// Base of a validator chain link; a condition may gate an extra action.
        /// </summary>
        private readonly UserInfo _userInfo;
        private IPolicyValidator _nextValidator;
        private readonly ApiGate _apiGate;
        private readonly IGameConfig _gameConfig;
        private Func<bool> _condition;
        private Func<Task> _action;

        /// <summary>
        /// Each validator implements its own check here.
        /// </summary>
        protected abstract Task<DeficientPolicy> ProcessAsync();

        protected PolicyValidatorBase(UserInfo userInfo, ApiGate apiGate, IGameConfig gameConfig, Func<bool> condition = null, Func<Task> action = null)
        {
            this._userInfo = userInfo;
            this._apiGate = apiGate;
            this._gameConfig = gameConfig;
            this._condition = condition;
            this._action = action;
        }

        /// <summary>
        /// Runs this link's check; a failed policy ends the chain, otherwise the extra action runs
        /// when its condition holds and the next validator decides.
        /// </summary>
        public async Task<DeficientPolicy> ValidateAsync()
        {
            DeficientPolicy deficientPolicy = await this.ProcessAsync().ConfigureAwait(false);
            if (deficientPolicy != DeficientPolicy.None)
            {
                return deficientPolicy;
            }

            if (this._action != null && (this._condition == null || this._condition()))
            {
                await this._action().ConfigureAwait(false);
            }

            return this._nextValidator == null
                ? DeficientPolicy.None
                : await this._nextValidator.ValidateAsync().ConfigureAwait(false);
        }

        public void SetNextValidator(IPolicyValidator nextValidator)
        {
            this._nextValidator = nextValidator;
        }
    }
}
