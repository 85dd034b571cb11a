/*
 * Connects the Remote to the agent, first starting the agent process if it is not running. It
 * makes up to six attempts within a ten-second action timeout. Each attempt copies the user ID,
 * launcher version, store type and session from the parameter onto the remote, connects, and
 * reports success if the connection is alive. The action always completes with
 * AgentConnectionResult set to Connected or Disconnected. A missing user ID yields Disconnected
 * with no attempt, and the loop stops between attempts once the action is aborted.
 */
namespace Formula.Agents.Actions
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using Formula.Agents.Managers;
    using Formula.Agents.Models;
    using Formula.Services.Log.Enums;
    using PurpleAgentRemote;

    internal class LanleDorAgentConnect : LanleDorAgentActionBase<AgentConnectionResult>
    {
        /// <summary>
        /// Maximum number of TryConnect attempts.
        /// </summary>
        private const int RetryCount = 6;

        /// <summary>
        /// Pause after starting the agent before checking whether it is running.
        /// </summary>
        private const int AgentStartWaitMilliseconds = 500;

        private readonly AgentConnectParameter _agentConnectParameter;
        private readonly ILanleDorAgentLogger _lanleDorAgentLogger;

        public LanleDorAgentConnect(
            AgentConnectParameter agentConnectParameter,
            ILanleDorAgentLogger lanleDorAgentLogger)
        {
            _agentConnectParameter =
                agentConnectParameter ?? throw new ArgumentNullException(nameof(agentConnectParameter));
            _lanleDorAgentLogger =
                lanleDorAgentLogger ?? throw new ArgumentNullException(nameof(lanleDorAgentLogger));
        }

        protected override int ActionTimeoutSeconds { get; } = 10;

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            // Without a user ID there is no account to connect as, so the action reports
            // Disconnected without attempting.
            if (string.IsNullOrEmpty(_agentConnectParameter.UserId))
            {
                TrySetResult(new AgentConnectionResult(AgentConnection.Disconnected));
                return;
            }

            var count = RetryCount;
            var isConnectSuccess = false;
            var attempt = 0;
            var stopwatch = Stopwatch.StartNew();

            // With RetryCount 6, count runs from 6 down to 1 over six attempts; on the seventh
            // check, count-- > 0 fails. IsAborted is checked only between attempts, and attempts
            // have no delay beyond the start wait.
            while (isConnectSuccess == false && count-- > 0 && IsAborted == false)
            {
                attempt++;
                isConnectSuccess = TryConnect(remote);
            }

            stopwatch.Stop();

            if (isConnectSuccess == false)
            {
                // Records how many of the six attempts ran, whether the action was aborted, and
                // the elapsed time against the timeout.
                _lanleDorAgentLogger.WriteFileLog($"[{nameof(LanleDorAgentConnect)}][{nameof(InvokeCore)}] connect failed. attempt: {attempt}/{RetryCount}, aborted: {IsAborted}, elapsed: {stopwatch.ElapsedMilliseconds}ms, timeout: {ActionTimeoutSeconds}s");
            }

            TrySetResult(new AgentConnectionResult(isConnectSuccess ? AgentConnection.Connected : AgentConnection.Disconnected));
        }

        private bool TryConnect(Remote remote)
        {
            try
            {
                // The third StartAgent argument is passed as true unconditionally.
                if (remote.IsRunningAgent() == false)
                {
                    remote.StartAgent(
                        _agentConnectParameter.ShowDevTools,
                        _agentConnectParameter.AppDataPath,
                        true);
                    Thread.Sleep(AgentStartWaitMilliseconds);
                }

                // Connects only when the agent runs and no live connection exists; if already
                // alive, this attempt reports success.
                if (remote.IsRunningAgent() && remote.IsAlive() == false)
                {
                    remote.Account = _agentConnectParameter.UserId;
                    remote.Version = _agentConnectParameter.LauncherVersion;
                    remote.userStoreType = _agentConnectParameter.UserStoreType;
                    remote.SessionId = _agentConnectParameter.UserFlowSessionId;

                    remote.Connect();

                    return remote.IsAlive();
                }

                // Reached when the agent is still not running after a start attempt, or when it is
                // already alive; only the second case counts as success.
                return remote.IsRunningAgent() && remote.IsAlive();
            }
            catch (Exception e)
            {
                // An exception counts as a failed attempt, so the loop tries again while attempts
                // remain.
                _lanleDorAgentLogger.WriteException(e, $"[{nameof(LanleDorAgentConnect)}][{nameof(TryConnect)}]", null, LogType.Error);
                return false;
            }
        }
    }
}
