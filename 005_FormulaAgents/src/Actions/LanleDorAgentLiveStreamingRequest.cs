/*
 * Stores a LiveStreamingParameters reference at construction and reads its fields only when the
 * base action calls InvokeCore with a connected Remote. It then sends one RunLiveStreaming request
 * built from those fields and marks the boolean result true, so edits to the parameters object
 * before invocation are what gets sent.
 */
using System;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol;
using PAS = PurpleAgentRemote.protocol.RunLiveStreaming;
using Formula.Agents.Models;

namespace Formula.Agents.Actions
{
    /// <summary>
    /// Zone Agent에 LiveStreaming 실행을 요청합니다.
    /// </summary>
    internal class LanleDorAgentLiveStreamingRequest : LanleDorAgentBooleanResultActionBase
    {
        private readonly LiveStreamingParameters _parameters;

        /// <summary>
        /// LanleDorAgentLiveStreamingRequest 생성자
        /// </summary>
        /// <param name="parameters">LiveStreaming 요청 파라미터</param>
        public LanleDorAgentLiveStreamingRequest(LiveStreamingParameters parameters)
        {
            _parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
        }

        /// <summary>
        /// LiveStreaming 실행 요청.
        /// </summary>
        /// <param name="remote">Agent에 접속 완료된 Remote</param>
        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            // Fields are passed by position, so their order must match the PAS.Request
            // constructor; null property values go through as they are.
            remote.Request<PAS.Request>(new PAS.Request(
                _parameters.GameId,
                _parameters.UserGuid,
                _parameters.Token,
                _parameters.AppGroupCode,
                _parameters.ServiceNetwork,
                _parameters.DeviceId
            ));
            // If Request throws, this line is never reached and the result stays unset.
            TrySetResult(true);
        }
    }
}
