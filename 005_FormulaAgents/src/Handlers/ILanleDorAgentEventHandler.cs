/*
 * Declares one callback per remote event: socket open, close and error, protocol error responses,
 * and a response callback for each request type. The action classes override callbacks with these
 * names, such as create, delete, run-box, open-notice and update responses, and complete their
 * results from them.
 */
using PurpleAgentRemote;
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
using PurpleAgentRemote.protocol.KickEvent.Response;
using PurpleAgentRemote.protocol.GetAccountInfo.Response;
using PurpleAgentRemote.protocol.UseGameOverlay.Response;
using PurpleAgentRemote.protocol.Notification.Response;
using PurpleAgentRemote.protocol.RunPurpleBox.Response;
using PurpleAgentRemote.protocol.SetPurpleLanguage.Response;
using PurpleAgentRemote.protocol.SetPurpleControllerState.Response;

namespace Formula.Agents.Handlers
{
    public interface ILanleDorAgentEventHandler
    {
        /// <summary>
        /// Socket failures carry no arguments; handlers learn only that the socket failed.
        /// </summary>
        void OnWebSocketError();
        void OnDeleteResponse(DeleteInstanceEventArgs res);
        void OnCreateResponse(CreateInstanceEventArgs res);
        void OnCharacterInfoResponse(CharacterInfoEventArgs res);
        /// <summary>
        /// Delivers the instance map that LanleDorAgentSyncAccountRequest copies into its result.
        /// </summary>
        void OnAccountResponse(GetAccountInfoEventArgs res);
        /// <summary>
        /// Protocol errors arrive here with the remote's ErrorArgs, separate from socket-level
        /// errors.
        /// </summary>
        void OnErrorResponse(PurpleAgentRemote.BaseResponse.ErrorArgs e);
        /// <summary>
        /// LanleDorAgentDisconnect reports true from this callback as well as from its own close.
        /// </summary>
        void OnWebSocketClose();
        void OnWebSocketOpen();
        void OnCheckRunGameResponse(CheckRunGameEventArgs res);
        void OnCheckRunInstanceResponse(CheckRunInstanceEventArgs res);
        void OnBosskeyResponse(PurpleAgentRemote.protocol.Bosskey.Response.BosskeyEventArgs res);
        void OnNotificationResponse(NotificationEventArgs res);
        void OnShortcutBosskeyResponse(PurpleAgentRemote.protocol.ShortcutBosskey.Response.ShortcutBosskeyEventArgs res);
        void OnGameStatusEventResponse(PurpleAgentRemote.protocol.GameStatusEvent.Response.GameStatusEventArgs res);
        void OnRunGameResponse(PurpleAgentRemote.protocol.RunGame.Response.RunGameEventArgs res);
        /// <summary>
        /// Update start actions also end here as a failure when the stop is for their game.
        /// </summary>
        void OnStopUpdateResponse(PurpleAgentRemote.protocol.StopUpdate.Response.StopUpdateEventArgs res);
        void OnStartUpdateResponse(PurpleAgentRemote.protocol.StartUpdate.Response.StartUpdateEventArgs res);
        void OnFileCheckResponse(FileCheckEventArgs res);
        void OnCheckRunGameIdResponse(CheckRunGameIdEventArgs res);
        void OnCommonResponse(CommonEventArgs res);
        void OnCloseNoticeResponse(PurpleAgentRemote.protocol.CloseNotice.Response.CloseNoticeEventArgs res);
        void OnRunPurpleBoxResponse(RunPurpleBoxEventArgs res);
        void OnCheckRunPurpleBoxResponse(CheckRunPurpleBoxEventArgs res);
        void OnSetPurpleLanguageResponse(SetPurpleLanguageEventArgs res);
        /// <summary>
        /// LanleDorAgentRunPurpleBoxRequest waits on this to confirm that the box it started has
        /// opened.
        /// </summary>
        void OnOpenNoticeResponse(PurpleAgentRemote.protocol.OpenNotice.Response.OpenNoticeEventArgs res);
        void OnCheckUpdatingResponse(CheckUpdatingEventArgs res);
        void OnKickEventResponse(KickEventArgs res);
        void OnSetControllerStateResponse(SetPurpleControllerStateArgs res);
        void OnUseGameOverlayResponse(UseGameOverlayEventArgs res);
    }
}
