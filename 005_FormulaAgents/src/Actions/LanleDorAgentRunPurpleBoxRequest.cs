/*
 * Runs a box app on the agent and turns the outcome into an ActionResult that succeeds only on
 * code 0. InvokeCore starts RunPurpleBoxAsync without awaiting it. That flow sends the run request
 * and waits on one completion source filled by the run response. If the code is 0 and the
 * parameter asks for it, the flow then waits on a second source filled by a matching open-notice
 * event. Each wait has its own timeout, and the final code, or any exception, goes to the base
 * action's result.
 */
using Formula.Agents.Managers;
using Formula.Agents.Models;
using Formula.Core.Extensions;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.OpenNotice.Response;
using PurpleAgentRemote.protocol.RunPurpleBox;
using PurpleAgentRemote.protocol.RunPurpleBox.Response;
using System;
using System.Threading.Tasks;

namespace Formula.Agents.Actions
{
    public class LanleDorAgentRunPurpleBoxRequest : LanleDorAgentActionBase<ActionResult>
    {
        /// <summary>
        /// The run wait lasts the parameter's Delay in seconds and the open-notice wait up to 30
        /// seconds. With a Delay of 120, the two together can take up to 150 of these 160 seconds.
        /// </summary>
        protected override int ActionTimeoutSeconds { get; } = 160;
        const string PurpleBox = "PurpleBox";
        const int DefaultOpenNoticeTimeout = 30;
        /// <summary>
        /// Set to 0 by the first matching open notice; TrySetResult on an already completed source
        /// does nothing, so later notices are ignored.
        /// </summary>
        readonly TaskCompletionSource<int> _openNoticeTaskCompletionSource;
        readonly PurpleBoxParameter _parameter;
        /// <summary>
        /// Holds the code from the first non-null run response.
        /// </summary>
        readonly TaskCompletionSource<int> _runPurpleBoxTaskCompletionSource;

        public LanleDorAgentRunPurpleBoxRequest(PurpleBoxParameter parameter)
        {
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            _runPurpleBoxTaskCompletionSource = new TaskCompletionSource<int>();
            _openNoticeTaskCompletionSource = new TaskCompletionSource<int>();
        }

        /// <summary>
        /// With no setter or initializer, this is always false for this action.
        /// </summary>
        public override bool IsSequentialRequest { get; }

        protected override void InvokeCore(Remote remote)
        {
            if(remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            // The returned task is not awaited. InvokeCore returns right away, and the result is
            // set later from RunPurpleBoxAsync.
            RunPurpleBoxAsync(remote);
        }

        public override void OnRunPurpleBoxResponse(RunPurpleBoxEventArgs res)
        {
            if (res != null)
            {
                _runPurpleBoxTaskCompletionSource.TrySetResult(res.code_);
            }
        }

        public override void OnOpenNoticeResponse(OpenNoticeEventArgs res)
        {
            // Events without instance info are skipped and cannot complete the wait.
            if(res?.instanceInfo_ == null)
            {
                return;
            }

            // Only a notice for the "PurpleBox" game id with this action's box code counts;
            // notices for other games or boxes leave the wait pending.
            if (res.instanceInfo_.GameId == PurpleBox && res.instanceInfo_.PurpleBoxCode == _parameter.PurpleBoxCode)
            {
                _openNoticeTaskCompletionSource.TrySetResult(0);
            }
        }

        private async Task RunPurpleBoxAsync(Remote remote)
        {
            try
            {
                var code = await RequestAsync(remote).ConfigureAwait(false);

                // A failing run code, such as 3, is reported directly. A 0 with CheckOpenNotice
                // set becomes 0 when the notice arrives, or -2 after 30 seconds without one.
                if (code == 0 && _parameter.CheckOpenNotice)
                {
                    code = await WaitForOpenNoticeAsync().ConfigureAwait(false);
                }

                TrySetActionResultCode(code);
            }
            catch (Exception e)
            {
                // Any exception other than the cancellations handled in the helpers is handed to
                // the base action, not lost in the unawaited task.
                TrySetException(e);
            }
        }

        private async Task<int> RequestAsync(Remote remote)
        {
            try
            {
                var request = new Request(_parameter.Token, _parameter.PurpleBoxCode
                                        , _parameter.ServiceNetwork, _parameter.DeviceId, _parameter.Language, _parameter.CountryCode, _parameter.IsLogin, _parameter.Show, _parameter.ShowDevTools, _parameter.ServiceUpdate, _parameter.Delay, _parameter.UserStoreType, _parameter.Message);
                remote.Request(request);
                // The parameter's Delay, in seconds, doubles as the response timeout.
                var res = await _runPurpleBoxTaskCompletionSource
                                   .WithTimeout(TimeSpan.FromSeconds(_parameter.Delay))
                                   .Task.ConfigureAwait(false);
                return res;
            }
            catch (TaskCanceledException)
            {
                // A canceled wait becomes ResponseTimeout (-4), which is not 0 and is therefore
                // reported as failure.
                return (int)ActionResultCode.ResponseTimeout;
            }
        }

        private async Task<int> WaitForOpenNoticeAsync()
        {
            try
            {
                return await _openNoticeTaskCompletionSource
                             .WithTimeout(TimeSpan.FromSeconds(DefaultOpenNoticeTimeout))
                             .Task.ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                // A missing open notice is reported as ActionTimeout (-2), so callers can tell it
                // apart from a missing run response (-4).
                return (int) ActionResultCode.ActionTimeout;
            }
        }

        private void TrySetActionResultCode(int code)
        {
            // Success means code == 0; the raw code, whether one of the negative codes or an agent
            // value, is kept in the result.
            TrySetResult(new ActionResult(code == 0, code, null));
        }

    }
}
