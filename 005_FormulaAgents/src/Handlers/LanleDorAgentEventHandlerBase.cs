/*
 * Gives every agent callback an empty virtual body, one for each response type or socket event, so
 * a subclass overrides only the ones it needs. Actions derive from it through
 * LanleDorAgentActionBase. That base overrides the error response and socket close to fail the
 * pending task, and each request type overrides its own response to complete it. A response whose
 * callback a handler does not override is ignored by that handler.
 */
namespace Formula.Agents.Handlers
{
    using PurpleAgentRemote.BaseResponse;
    using PurpleAgentRemote.protocol.Bosskey.Response;
    using PurpleAgentRemote.protocol.CharacterInfo.Response;
    using PurpleAgentRemote.protocol.CheckRunGame.Response;
    using PurpleAgentRemote.protocol.CheckRunGameId.Response;
    using PurpleAgentRemote.protocol.CheckRunInstance.Response;
    using PurpleAgentRemote.protocol.CheckRunPurpleBox.Response;
    using PurpleAgentRemote.protocol.CheckUpdating.Response;
    using PurpleAgentRemote.protocol.Common.Response;
    using PurpleAgentRemote.protocol.CreateInstance.Response;
    using PurpleAgentRemote.protocol.DeleteInstance.Response;
    using PurpleAgentRemote.protocol.FileCheck.Response;
    using PurpleAgentRemote.protocol.GameStatusEvent.Response;
    using PurpleAgentRemote.protocol.GetAccountInfo.Response;
    using PurpleAgentRemote.protocol.KickEvent.Response;
    using PurpleAgentRemote.protocol.Notification.Response;
    using PurpleAgentRemote.protocol.RunGame.Response;
    using PurpleAgentRemote.protocol.RunPurpleBox.Response;
    using PurpleAgentRemote.protocol.ShortcutBosskey.Response;
    using PurpleAgentRemote.protocol.StartUpdate.Response;
    using PurpleAgentRemote.protocol.StopUpdate.Response;

    /// <summary>
    /// Defines the <see cref="LanleDorAgentEventHandlerBase" />
    /// </summary>
    public abstract class LanleDorAgentEventHandlerBase : ILanleDorAgentEventHandler
    {
        /// <summary>
        /// The OnDeleteResponse
        /// </summary>
        public virtual void OnDeleteResponse(DeleteInstanceEventArgs res) { }

        /// <summary>
        /// The OnCreateResponse
        /// </summary>
        /// <param name="res">The res<see cref="CreateInstanceEventArgs"/></param>
        public virtual void OnCreateResponse(CreateInstanceEventArgs res) { }

        /// <summary>
        /// The OnCharacterInfoResponse
        /// </summary>
        /// <param name="res">The res<see cref="CharacterInfoEventArgs"/></param>
        public virtual void OnCharacterInfoResponse(CharacterInfoEventArgs res) { }

        /// <summary>
        /// The OnAccountResponse
        /// </summary>
        /// <param name="res">The res<see cref="GetAccountInfoEventArgs"/></param>
        public virtual void OnAccountResponse(GetAccountInfoEventArgs res) { }

        /// <summary>
        /// The OnErrorResponse
        /// </summary>
        /// <param name="e">The e<see cref="ErrorArgs"/></param>
        public virtual void OnErrorResponse(ErrorArgs e) { }

        /// <summary>
        /// Occurs on web socket close
        /// </summary>
        public virtual void OnWebSocketClose() { }

        /// <summary>
        /// Occurs on web socket open
        /// </summary>
        public virtual void OnWebSocketOpen() { }

        /// <summary>
        /// The OnCheckRunGameResponse
        /// </summary>
        /// <param name="res">The res<see cref="CheckRunGameEventArgs"/></param>
        public virtual void OnCheckRunGameResponse(CheckRunGameEventArgs res) { }

        /// <summary>
        /// The OnCheckRunInstanceResponse
        /// </summary>
        /// <param name="res">The res<see cref="CheckRunInstanceEventArgs"/></param>
        public virtual void OnCheckRunInstanceResponse(CheckRunInstanceEventArgs res) { }

        /// <summary>
        /// The OnBosskeyResponse
        /// </summary>
        /// <param name="res">The res<see cref="BosskeyEventArgs"/></param>
        public virtual void OnBosskeyResponse(BosskeyEventArgs res) { }

        /// <summary>
        /// Empty here; a notification affects only handlers that override this callback.
        /// </summary>
        public virtual void OnNotificationResponse(NotificationEventArgs res) { }

        /// <summary>
        /// Empty here, separate from OnBosskeyResponse, which carries a different response type.
        /// </summary>
        public virtual void OnShortcutBosskeyResponse(ShortcutBosskeyEventArgs res) { }

        /// <summary>
        /// Empty here. Game status events complete no action shown, so only overriding handlers
        /// react to them.
        /// </summary>
        public virtual void OnGameStatusEventResponse(GameStatusEventArgs res) { }
        /// <summary>
        /// The action base does not override this, unlike OnWebSocketClose. A socket error alone
        /// therefore does not fail a pending action, which still waits for a close, an error
        /// response or its timeout.
        /// </summary>
        public virtual void OnWebSocketError()
        {
        }

        /// <summary>
        /// Empty here; a run-game response is ignored unless a handler overrides it.
        /// </summary>
        public virtual void OnRunGameResponse(RunGameEventArgs res)
        {
        }

        /// <summary>
        /// Empty here, like the start-update response below.
        /// </summary>
        public virtual void OnStopUpdateResponse(StopUpdateEventArgs res) { }
        public virtual void OnStartUpdateResponse(StartUpdateEventArgs res)
        {
        }

        /// <summary>
        /// Empty here; file check replies reach only handlers that override this.
        /// </summary>
        public virtual void OnFileCheckResponse(FileCheckEventArgs res) { }

        /// <summary>
        /// Overridden by the game-ID run check, which rejects a null response and completes with
        /// its boolean result.
        /// </summary>
        public virtual void OnCheckRunGameIdResponse(CheckRunGameIdEventArgs res) { }

        /// <summary>
        /// Empty here; a handler opts in to common responses by overriding this.
        /// </summary>
        public virtual void OnCommonResponse(CommonEventArgs res) { }

        /// <summary>
        /// The parameter type is written out in full because its namespace is not imported, unlike
        /// most response types here.
        /// </summary>
        public virtual void OnCloseNoticeResponse(PurpleAgentRemote.protocol.CloseNotice.Response.CloseNoticeEventArgs res) { }

        public virtual void OnRunPurpleBoxResponse(RunPurpleBoxEventArgs res)
        {
        }

        /// <summary>
        /// Overridden by the PurpleBox run check to complete its boolean result.
        /// </summary>
        public virtual void OnCheckRunPurpleBoxResponse(CheckRunPurpleBoxEventArgs res)
        {
        }

        public virtual void OnSetPurpleLanguageResponse(PurpleAgentRemote.protocol.SetPurpleLanguage.Response.SetPurpleLanguageEventArgs res)
        {
        }

        public virtual void OnOpenNoticeResponse(PurpleAgentRemote.protocol.OpenNotice.Response.OpenNoticeEventArgs res)
        {
        }

        /// <summary>
        /// Overridden by the updating check, which parses the response's Return text into a bool.
        /// </summary>
        public virtual void OnCheckUpdatingResponse(CheckUpdatingEventArgs res) { }

        /// <summary>
        /// Empty here; kick events reach only handlers that override this.
        /// </summary>
        public virtual void OnKickEventResponse(KickEventArgs res)
        {
        }

        public virtual void OnSetControllerStateResponse(PurpleAgentRemote.protocol.SetPurpleControllerState.Response.SetPurpleControllerStateArgs res)
        {
        }

        /// <summary>
        /// Empty here, like the other callbacks whose types are written out in full.
        /// </summary>
        public virtual void OnUseGameOverlayResponse(PurpleAgentRemote.protocol.UseGameOverlay.Response.UseGameOverlayEventArgs res)
        {
        }
    }
}
