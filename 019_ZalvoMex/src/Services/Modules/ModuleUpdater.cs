using System;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Events;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleUpdater"/> class.
    /// </summary>
    /// <seealso cref="IModuleUpdater" />
    public class ModuleUpdater : IModuleUpdater
    {
        /// <summary>
        /// Updates one module at its install path through the agent service.
        /// </summary>
        private readonly string _installPath;
        /// <summary>
        /// Guards _isBusy so only one update runs at a time.
        /// </summary>
        private readonly object _lock;
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;
        /// <summary>
        /// Ensures an error is reported only once per update.
        /// </summary>
        private bool _errorHandled;
        private bool _isBusy;
        private UpdateMode _updateMode;
        private readonly string _gameId;
        private EventHandler<ModuleUpdateEventArgs> _moduleUpdateStatusChanged;
        /// <summary>
        /// The module's update server (its ModuleConfig.json entry), handed to the agent.
        /// </summary>
        private readonly string _updateServerAddress;

        public ModuleUpdater(Lazy<ILanleDorAgentService> lazyLanleDorAgentService, string gameId, string installPath, string updateServerAddress)
        {
            _lazyLanleDorAgentService = lazyLanleDorAgentService;
            _gameId = gameId;
            _installPath = installPath;
            _updateServerAddress = updateServerAddress;
            _lock = new object();
        }

        public string GameId => _gameId;

        public event EventHandler<ModuleUpdateEventArgs> ModuleUpdateStatusChanged
        {
            add => _moduleUpdateStatusChanged += value;
            remove => _moduleUpdateStatusChanged -= value;
        }

        /// <summary>
        /// Updating while an update started here runs, or while the agent (when connected) updates
        /// the module's folder.
        /// </summary>
        public async Task<bool> CheckUpdatingAsync()
        {
            lock (_lock)
            {
                if (_isBusy)
                    return true;
            }

            var agent = _lazyLanleDorAgentService.Value;
            return agent.IsConnected && await agent.CheckUpdatingAsync(new UpdateRequestParameter(_gameId, _installPath)).ConfigureAwait(false);
        }

        /// <summary>
        /// Asks the agent to update the module in its folder (a file check in that mode); its
        /// progress and end come back as status changes. False when an update runs already or the
        /// agent refuses.
        /// </summary>
        public async Task<bool> StartUpdateAsync(UpdateMode updateMode)
        {
            lock (_lock)
            {
                if (_isBusy)
                    return false;
                _isBusy = true;
                _errorHandled = false;
                _updateMode = updateMode;
            }

            var parameter = new UpdateStartRequestParameter(_gameId, _installPath, _updateServerAddress, updateMode == UpdateMode.CheckFiles,
                OnError, (gameId, tag) => End(ModuleServiceStatus.CanceledUpdate), (gameId, tag) => End(ModuleServiceStatus.CompletedUpdate),
                (gameId, tag) => { }, OnProgress, OnProgress, null, null);
            ActionResult result = null;
            try
            {
                result = await _lazyLanleDorAgentService.Value.StartUpdateAsync(parameter).ConfigureAwait(false);
            }
            finally
            {
                if (result?.Success != true)
                {
                    lock (_lock)
                        _isBusy = false;
                }
            }

            if (!result.Success)
                return false;

            _moduleUpdateStatusChanged?.Invoke(this, new ModuleUpdateEventArgs(_gameId, ModuleServiceStatus.Updating));
            return true;
        }

        public async Task<bool> StopUpdateAsync()
        {
            var result = await _lazyLanleDorAgentService.Value.StopUpdateAsync(new UpdateRequestParameter(_gameId, _installPath)).ConfigureAwait(false);
            return result.Success;
        }

        private void OnProgress(string serviceNetwork, string gameId, string targetDirectory, ulong check, ulong total, string tag) =>
            _moduleUpdateStatusChanged?.Invoke(this, new ModuleUpdateEventArgs(_gameId, ModuleServiceStatus.Updating));

        /// <summary>
        /// An error ends the update once, however many the agent reports.
        /// </summary>
        private void OnError(string gameId, uint code, string message, string tag)
        {
            lock (_lock)
            {
                if (_errorHandled)
                    return;
                _errorHandled = true;
            }

            End(ModuleServiceStatus.FailedUpdate);
        }

        private void End(ModuleServiceStatus status)
        {
            lock (_lock)
                _isBusy = false;
            _moduleUpdateStatusChanged?.Invoke(this, new ModuleUpdateEventArgs(_gameId, status));
        }
    }
}
