/*
 * Implements the agent event handler interface and relays each callback to every handler
 * registered in the base registry, so one event source can feed many listeners. No call passes a
 * filter, and delivery runs on the caller's thread. Eight callbacks first write a file log line
 * through the logger: the error, the three socket lifecycle events, start update, file check, and
 * open and close notice. All other callbacks only relay. The logger must be supplied at
 * construction.
 */
using System;
using Formula.Agents.Handlers;
using PurpleAgentRemote.protocol.Bosskey.Response;
using PurpleAgentRemote.protocol.Common.Response;
using PurpleAgentRemote.protocol.Notification.Response;

namespace Formula.Agents.Managers
{
    /// <summary>
    /// Because the manager implements the same interface it stores, registering a manager with
    /// itself would make each event re-enter it without end.
    /// </summary>
    public abstract class LanleDorAgentEventManager : EventHandlerManagerBase<ILanleDorAgentEventHandler>, ILanleDorAgentEventHandler
    {
        private readonly ILanleDorAgentLogger _lanleDorAgentLogger;
        /// <summary>
        /// The logger is required here because several relays write a log line before they
        /// dispatch; a null logger throws ArgumentNullException.
        /// </summary>
        protected LanleDorAgentEventManager(ILanleDorAgentLogger lanleDorAgentLogger)
        {
            _lanleDorAgentLogger = lanleDorAgentLogger ?? throw new ArgumentNullException(nameof(lanleDorAgentLogger));
        }

        public void OnAccountResponse(PurpleAgentRemote.protocol.GetAccountInfo.Response.GetAccountInfoEventArgs res)
        {
            // No filter is passed, so every registered handler receives the account response.
            InvokeEventHandler(h => h.OnAccountResponse(res));
        }

        public void OnBosskeyResponse(PurpleAgentRemote.protocol.Bosskey.Response.BosskeyEventArgs res)
        {
            InvokeEventHandler(h => h.OnBosskeyResponse(res));
        }

        public void OnCharacterInfoResponse(PurpleAgentRemote.protocol.CharacterInfo.Response.CharacterInfoEventArgs res)
        {
            InvokeEventHandler(h => h.OnCharacterInfoResponse(res));
        }

        public void OnCheckRunGameResponse(PurpleAgentRemote.protocol.CheckRunGame.Response.CheckRunGameEventArgs res)
        {
            InvokeEventHandler(h => h.OnCheckRunGameResponse(res));
        }

        public void OnCheckRunInstanceResponse(PurpleAgentRemote.protocol.CheckRunInstance.Response.CheckRunInstanceEventArgs res)
        {
            InvokeEventHandler(h => h.OnCheckRunInstanceResponse(res));
        }

        public void OnCreateResponse(PurpleAgentRemote.protocol.CreateInstance.Response.CreateInstanceEventArgs res)
        {
            InvokeEventHandler(h => h.OnCreateResponse(res));
        }

        public void OnDeleteResponse(PurpleAgentRemote.protocol.DeleteInstance.Response.DeleteInstanceEventArgs res)
        {
            InvokeEventHandler(h => h.OnDeleteResponse(res));
        }

        public void OnErrorResponse(PurpleAgentRemote.BaseResponse.ErrorArgs e)
        {
            // The null-conditional reads let a null ErrorArgs still produce a log line with empty
            // fields; handlers then receive the null argument unchanged.
            _lanleDorAgentLogger.WriteFileLog($"[OnErrorResponse] Command: {e?.Command}, GameId: {e?.GameId}, Reason: {e?.Reason}");
            InvokeEventHandler(h => h.OnErrorResponse(e));
        }

        public void OnNotificationResponse(PurpleAgentRemote.protocol.Notification.Response.NotificationEventArgs res)
        {
            InvokeEventHandler(h => h.OnNotificationResponse(res));
        }

        public void OnGameStatusEventResponse(PurpleAgentRemote.protocol.GameStatusEvent.Response.GameStatusEventArgs res)
        {
            InvokeEventHandler(h => h.OnGameStatusEventResponse(res));
        }

        public void OnRunGameResponse(PurpleAgentRemote.protocol.RunGame.Response.RunGameEventArgs res)
        {
            InvokeEventHandler(h => h.OnRunGameResponse(res));
        }

        public void OnShortcutBosskeyResponse(PurpleAgentRemote.protocol.ShortcutBosskey.Response.ShortcutBosskeyEventArgs res)
        {
            InvokeEventHandler(h => h.OnShortcutBosskeyResponse(res));
        }

        public void OnWebSocketClose()
        {
            // The log line carries only the event name. With LanleDorAgentLogger it reads
            // "[LanleDorAgent]OnWebSocketClose".
            _lanleDorAgentLogger.WriteFileLog("OnWebSocketClose");
            InvokeEventHandler(h => h.OnWebSocketClose());
        }

        public void OnWebSocketError()
        {
            // Socket errors carry no arguments, so the log line records only that the event
            // occurred.
            _lanleDorAgentLogger.WriteFileLog("OnWebSocketError");
            InvokeEventHandler(h => h.OnWebSocketError());
        }

        public void OnWebSocketOpen()
        {
            // The open event is logged before handlers run, so the log line comes before anything
            // the handlers write.
            _lanleDorAgentLogger.WriteFileLog("OnWebSocketOpen");
            InvokeEventHandler(h => h.OnWebSocketOpen());
        }

        public void OnStopUpdateResponse(PurpleAgentRemote.protocol.StopUpdate.Response.StopUpdateEventArgs res)
        {
            InvokeEventHandler(h => h.OnStopUpdateResponse(res));
        }

        public void OnStartUpdateResponse(PurpleAgentRemote.protocol.StartUpdate.Response.StartUpdateEventArgs res)
        {
            // GameId and Return come from instanceInfo_; if res or instanceInfo_ is null, both
            // fields are blank and the handlers still run.
            _lanleDorAgentLogger.WriteFileLog($"[OnStartUpdateResponse] GameId: {res?.instanceInfo_?.GameId}, Return: {res?.instanceInfo_?.Return}");
            InvokeEventHandler(h => h.OnStartUpdateResponse(res));
        }

        public void OnFileCheckResponse(PurpleAgentRemote.protocol.FileCheck.Response.FileCheckEventArgs res)
        {
            // Logs the same fields as the start update response, again before the handlers run.
            _lanleDorAgentLogger.WriteFileLog($"[OnFileCheckResponse] GameId: {res?.instanceInfo_?.GameId}, Return: {res?.instanceInfo_?.Return}");
            InvokeEventHandler(h => h.OnFileCheckResponse(res));
        }

        public void OnCheckRunGameIdResponse(PurpleAgentRemote.protocol.CheckRunGameId.Response.CheckRunGameIdEventArgs res)
        {
            InvokeEventHandler(h => h.OnCheckRunGameIdResponse(res));
        }

        public void OnCommonResponse(PurpleAgentRemote.protocol.Common.Response.CommonEventArgs res)
        {
            InvokeEventHandler(h => h.OnCommonResponse(res));
        }

        public void OnCloseNoticeResponse(PurpleAgentRemote.protocol.CloseNotice.Response.CloseNoticeEventArgs res)
        {
            // Unlike the update responses, this logs PurpleBoxCode rather than Return.
            _lanleDorAgentLogger.WriteFileLog($"[OnCloseNoticeResponse] GameId: {res?.instanceInfo_?.GameId}, Code: {res?.instanceInfo_?.PurpleBoxCode}");
            InvokeEventHandler(h => h.OnCloseNoticeResponse(res));
        }

        public void OnRunPurpleBoxResponse(PurpleAgentRemote.protocol.RunPurpleBox.Response.RunPurpleBoxEventArgs res)
        {
            InvokeEventHandler(h => h.OnRunPurpleBoxResponse(res));
        }

        public void OnCheckRunPurpleBoxResponse(PurpleAgentRemote.protocol.CheckRunPurpleBox.Response.CheckRunPurpleBoxEventArgs res)
        {
            InvokeEventHandler(h => h.OnCheckRunPurpleBoxResponse(res));
        }

        public void OnSetPurpleLanguageResponse(PurpleAgentRemote.protocol.SetPurpleLanguage.Response.SetPurpleLanguageEventArgs res)
        {
            InvokeEventHandler(h => h.OnSetPurpleLanguageResponse(res));
        }

        public void OnOpenNoticeResponse(PurpleAgentRemote.protocol.OpenNotice.Response.OpenNoticeEventArgs res)
        {
            // Logs the same fields as OnCloseNoticeResponse, so open and close notices can be
            // matched by GameId and code in the file log.
            _lanleDorAgentLogger.WriteFileLog($"[OnOpenNoticeResponse] GameId: {res?.instanceInfo_?.GameId}, Code: {res?.instanceInfo_?.PurpleBoxCode}");
            InvokeEventHandler(h => h.OnOpenNoticeResponse(res));
        }

        public void OnCheckUpdatingResponse(PurpleAgentRemote.protocol.CheckUpdating.Response.CheckUpdatingEventArgs res)
        {
            InvokeEventHandler(h => h.OnCheckUpdatingResponse(res));
        }

        public void OnKickEventResponse(PurpleAgentRemote.protocol.KickEvent.Response.KickEventArgs res)
        {
            // Kick events are relayed without a log line.
            InvokeEventHandler(h => h.OnKickEventResponse(res));
        }

        public void OnSetControllerStateResponse(PurpleAgentRemote.protocol.SetPurpleControllerState.Response.SetPurpleControllerStateArgs res)
        {
            InvokeEventHandler(h => h.OnSetControllerStateResponse(res));
        }

        public void OnUseGameOverlayResponse(PurpleAgentRemote.protocol.UseGameOverlay.Response.UseGameOverlayEventArgs res)
        {
            // Relays to every handler, the same way as most response callbacks here.
            InvokeEventHandler(h => h.OnUseGameOverlayResponse(res));
        }
    }
}
