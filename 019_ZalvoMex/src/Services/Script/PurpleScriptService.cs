/*
 * Every member of the script service interface throws NotSupportedException here, so callers get
 * no install or uninstall ticket and no script runs. The constructor stores its log handler, data
 * manager and update-info checker and starts an empty concurrent map from ticket Guid to script
 * processor.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Formula.Core.Types;
using Formula.Data.Models;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.Script
{
    /// <summary>
    /// 스크립트 실행 서비스
    /// </summary>
    public sealed class PurpleScriptService : IPurpleScriptService
    {
        private readonly ILogHandler _logHandler;
        private readonly IPurpleDataManager _purpleDataManager;
        /// <summary>
        /// A ConcurrentDictionary lets tickets be added and removed from several threads without a
        /// separate lock.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IPurpleScriptProcessor> _installationManager;
        private readonly IUpdateInfoChecker _updateInfoChecker;
        /// <summary>
        /// Wildcard that matches file names ending in .pisf.
        /// </summary>
        private const string ScriptFilePattern = "*.pisf";

        public PurpleScriptService(ILogHandler logHandler, IPurpleDataManager purpleDataManager, IUpdateInfoChecker updateInfoChecker)
        {
            _logHandler = logHandler;
            _purpleDataManager = purpleDataManager;
            _updateInfoChecker = updateInfoChecker;
            _installationManager = new ConcurrentDictionary<Guid, IPurpleScriptProcessor>();
        }

        // Nothing in the build asks for a script ticket or runs a script, and the script processors
        // (registry, firewall and process steps) are out of the build: unsupported.
        public Task<Guid?> GetCanExecuteInstallationAsync(string gameId, string installedPath) => throw new NotSupportedException();

        public Task<Guid?> GetCanExecuteUninstallationAsync(string gameId, string installedPath) => throw new NotSupportedException();

        /// <summary>
        /// Throws like the other members, so a caller asking whether to keep the game's registry
        /// gets an exception rather than false.
        /// </summary>
        public bool GetIsPreventGameRegistryDeletion(Guid ticket) => throw new NotSupportedException();

        public Task ExecuteInstallScriptAsync(Guid ticket) => throw new NotSupportedException();

        public Task ExecuteUninstallScriptAsync(Guid ticket) => throw new NotSupportedException();
    }
}
