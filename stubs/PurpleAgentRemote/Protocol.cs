// Stand-in for the PurpleAgentRemote library's protocol types: one Request per command (the command
// is the name of the request's namespace) and the event args the agent's replies are read into.
using System;
using System.Collections.Generic;

namespace PurpleAgentRemote
{
    /// <summary>
    /// One game instance the agent keeps: the game, the account it belongs to and the agent's answer.
    /// </summary>
    public class InstanceInfo
    {
        public string GameId { get; set; }
        public string UserGuid { get; set; }
        public string Return { get; set; }
        public string PurpleBoxCode { get; set; }
    }

    /// <summary>Replies that carry one instance.</summary>
    public abstract class InstanceEventArgs : EventArgs
    {
        public InstanceInfo instanceInfo_;
    }

    /// <summary>Replies that carry a yes/no answer.</summary>
    public abstract class ResultEventArgs : EventArgs
    {
        public bool result_;
    }
}

namespace PurpleAgentRemote.BaseResponse
{
    /// <summary>The agent's refusal of a command; callers wrap it as an exception whose message is the reason.</summary>
    public class ErrorArgs : Exception
    {
        public string Command { get; set; }
        public string GameId { get; set; }
        public string Reason { get; set; }
        public override string Message => Reason;
    }
}

namespace PurpleAgentRemote.protocol.GetAccountInfo
{
    public class Request { }
}

namespace PurpleAgentRemote.protocol.GetAccountInfo.Response
{
    /// <summary>Instances by game id.</summary>
    public class GetAccountInfoEventArgs : EventArgs
    {
        public Dictionary<string, List<InstanceInfo>> instanceInfos_ = new Dictionary<string, List<InstanceInfo>>();
    }
}

namespace PurpleAgentRemote.protocol.SyncAccounts
{
    public class Request
    {
        public Request(string users) { Users = users; }
        /// <summary>JSON of user guids by game id; the agent answers with GetAccountInfo.</summary>
        public string Users { get; }
    }
}

namespace PurpleAgentRemote.protocol.CreateInstance
{
    public class Request
    {
        public Request(string gameId, string userGuid) { GameId = gameId; UserGuid = userGuid; }
        public string GameId { get; }
        public string UserGuid { get; }
    }
}

namespace PurpleAgentRemote.protocol.CreateInstance.Response
{
    public class CreateInstanceEventArgs : InstanceEventArgs { }
}

namespace PurpleAgentRemote.protocol.DeleteInstance
{
    public class Request
    {
        public Request(string gameId, string userGuid) { GameId = gameId; UserGuid = userGuid; }
        public string GameId { get; }
        public string UserGuid { get; }
    }
}

namespace PurpleAgentRemote.protocol.DeleteInstance.Response
{
    public class DeleteInstanceEventArgs : InstanceEventArgs { }
}

namespace PurpleAgentRemote.protocol.Close
{
    public class Request
    {
        public Request(string gameId, string userId) { GameId = gameId; UserId = userId; }
        public string GameId { get; }
        public string UserId { get; }
    }
}

namespace PurpleAgentRemote.protocol.CheckRunGame
{
    public class Request { }
}

namespace PurpleAgentRemote.protocol.CheckRunGame.Response
{
    public class CheckRunGameEventArgs : ResultEventArgs { }
}

namespace PurpleAgentRemote.protocol.CheckRunGameId
{
    public class Request
    {
        public Request(string gameId) { GameId = gameId; }
        public string GameId { get; }
    }
}

namespace PurpleAgentRemote.protocol.CheckRunGameId.Response
{
    public class CheckRunGameIdEventArgs : ResultEventArgs { }
}

namespace PurpleAgentRemote.protocol.CheckRunInstance
{
    public class Request
    {
        public Request(string gameId, string userGuid) { GameId = gameId; UserGuid = userGuid; }
        public string GameId { get; }
        public string UserGuid { get; }
    }
}

namespace PurpleAgentRemote.protocol.CheckRunInstance.Response
{
    public class CheckRunInstanceEventArgs : ResultEventArgs { }
}

namespace PurpleAgentRemote.protocol.CheckRunPurpleBox
{
    public class Request
    {
        public Request(string purpleBoxCode) { PurpleBoxCode = purpleBoxCode; }
        public string PurpleBoxCode { get; }
    }
}

namespace PurpleAgentRemote.protocol.CheckRunPurpleBox.Response
{
    public class CheckRunPurpleBoxEventArgs : ResultEventArgs { }
}

namespace PurpleAgentRemote.protocol.CheckUpdating
{
    public class Request
    {
        public Request(string path) { Path = path; }
        public string Path { get; }
    }
}

namespace PurpleAgentRemote.protocol.CheckUpdating.Response
{
    public class CheckUpdatingEventArgs : InstanceEventArgs { }
}

namespace PurpleAgentRemote.protocol.StartUpdate
{
    public class Request
    {
        public Request(int serviceRegionId, string updateServerAddress, string gameId, string path, string languagePak, string tag)
        {
            ServiceRegionId = serviceRegionId;
            UpdateServerAddress = updateServerAddress;
            GameId = gameId;
            Path = path;
            LanguagePak = languagePak;
            Tag = tag;
        }

        public int ServiceRegionId { get; }
        public string UpdateServerAddress { get; }
        public string GameId { get; }
        public string Path { get; }
        public string LanguagePak { get; }
        public string Tag { get; }
    }
}

namespace PurpleAgentRemote.protocol.StartUpdate.Response
{
    public class StartUpdateEventArgs : InstanceEventArgs { }
}

namespace PurpleAgentRemote.protocol.FileCheck
{
    /// <summary>An update that checks every file first.</summary>
    public class Request : StartUpdate.Request
    {
        public Request(int serviceRegionId, string updateServerAddress, string gameId, string path, string languagePak, string tag)
            : base(serviceRegionId, updateServerAddress, gameId, path, languagePak, tag)
        {
        }
    }
}

namespace PurpleAgentRemote.protocol.FileCheck.Response
{
    public class FileCheckEventArgs : InstanceEventArgs { }
}

namespace PurpleAgentRemote.protocol.StopUpdate
{
    public class Request
    {
        public Request(string path) { Path = path; }
        public string Path { get; }
    }
}

namespace PurpleAgentRemote.protocol.StopUpdate.Response
{
    public class StopUpdateEventArgs : InstanceEventArgs { }
}

namespace PurpleAgentRemote.protocol.Notification
{
    public class Request
    {
        public Request(string gameId, string userGuid, string message, string title, string tts, string link)
        {
            GameId = gameId;
            UserGuid = userGuid;
            Message = message;
            Title = title;
            Tts = tts;
            Link = link;
        }

        public string GameId { get; }
        public string UserGuid { get; }
        public string Message { get; }
        public string Title { get; }
        public string Tts { get; }
        public string Link { get; }
    }
}

namespace PurpleAgentRemote.protocol.Notification.Response
{
    public class NotificationEventArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.Common
{
    /// <summary>A message handed on to another program the agent hosts.</summary>
    public class Request
    {
        public Request(string dest, string code, string message, string sender, string instanceName, string appGroupCode)
        {
            Dest = dest;
            Code = code;
            Message = message;
            Sender = sender;
            InstanceName = instanceName;
            AppGroupCode = appGroupCode;
        }

        public string Dest { get; }
        public string Code { get; }
        public string Message { get; }
        public string Sender { get; }
        public string InstanceName { get; }
        public string AppGroupCode { get; }
    }
}

namespace PurpleAgentRemote.protocol.Common.Response
{
    /// <summary>A message another program the agent hosts (a box tool) sends the launcher: the tool's code and its message.</summary>
    public class CommonEventArgs : EventArgs
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}

namespace PurpleAgentRemote.protocol.CloseAllPurpleBox
{
    /// <summary>Closes every box tool the agent runs.</summary>
    public class Request
    {
        public Request(string serviceRegion) { ServiceRegion = serviceRegion; }
        public string ServiceRegion { get; }
    }
}

namespace PurpleAgentRemote.protocol.KickEvent
{
    public class Request
    {
        public Request(string kickType) { KickType = kickType; }
        public string KickType { get; }
    }
}

namespace PurpleAgentRemote.protocol.KickEvent.Response
{
    public class KickEventArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.RunLiveStreaming
{
    public class Request
    {
        public Request(string gameId, string userGuid, string token, string appGroupCode, string serviceNetwork, string deviceId)
        {
            GameId = gameId;
            UserGuid = userGuid;
            Token = token;
            AppGroupCode = appGroupCode;
            ServiceNetwork = serviceNetwork;
            DeviceId = deviceId;
        }

        public string GameId { get; }
        public string UserGuid { get; }
        public string Token { get; }
        public string AppGroupCode { get; }
        public string ServiceNetwork { get; }
        public string DeviceId { get; }
    }
}

namespace PurpleAgentRemote.protocol.RunPurpleBox
{
    public class Request
    {
        public Request(string token, string purpleBoxCode, string serviceNetwork, string deviceId, string language, string countryCode,
            bool isLogin, bool show, bool showDevTools, bool serviceUpdate, int delay, string userStoreType, string message)
        {
            Token = token;
            PurpleBoxCode = purpleBoxCode;
            ServiceNetwork = serviceNetwork;
            DeviceId = deviceId;
            Language = language;
            CountryCode = countryCode;
            IsLogin = isLogin;
            Show = show;
            ShowDevTools = showDevTools;
            ServiceUpdate = serviceUpdate;
            Delay = delay;
            UserStoreType = userStoreType;
            Message = message;
        }

        public string Token { get; }
        public string PurpleBoxCode { get; }
        public string ServiceNetwork { get; }
        public string DeviceId { get; }
        public string Language { get; }
        public string CountryCode { get; }
        public bool IsLogin { get; }
        public bool Show { get; }
        public bool ShowDevTools { get; }
        public bool ServiceUpdate { get; }
        public int Delay { get; }
        public string UserStoreType { get; }
        public string Message { get; }
    }
}

namespace PurpleAgentRemote.protocol.RunPurpleBox.Response
{
    public class RunPurpleBoxEventArgs : EventArgs
    {
        public int code_;
    }
}

namespace PurpleAgentRemote.protocol.OpenNotice.Response
{
    public class OpenNoticeEventArgs : InstanceEventArgs { }
}

namespace PurpleAgentRemote.protocol.CloseNotice.Response
{
    public class CloseNoticeEventArgs : InstanceEventArgs { }
}

namespace PurpleAgentRemote.protocol.SetPurpleLanguage
{
    public class Request
    {
        public Request(string language) { Language = language; }
        public string Language { get; }
    }
}

namespace PurpleAgentRemote.protocol.SetPurpleLanguage.Response
{
    public class SetPurpleLanguageEventArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.SetPurpleControllerState
{
    public class Request
    {
        public Request(string state) { State = state; }
        public string State { get; }
    }
}

namespace PurpleAgentRemote.protocol.SetPurpleControllerState.Response
{
    public class SetPurpleControllerStateArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.ShortcutBosskey
{
    public class Request
    {
        public Request(string bossKey) { BossKey = bossKey; }
        public string BossKey { get; }
    }
}

namespace PurpleAgentRemote.protocol.ShortcutBosskey.Response
{
    public class ShortcutBosskeyEventArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.UseGameOverlay
{
    public class Request
    {
        public Request(bool useInGameOverlay, bool restore) { UseInGameOverlay = useInGameOverlay; Restore = restore; }
        public bool UseInGameOverlay { get; }
        public bool Restore { get; }
    }
}

namespace PurpleAgentRemote.protocol.UseGameOverlay.Response
{
    public class UseGameOverlayEventArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.Bosskey.Response
{
    public class BosskeyEventArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.CharacterInfo.Response
{
    public class CharacterInfoEventArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.GameStatusEvent.Response
{
    public class GameStatusEventArgs : EventArgs { }
}

namespace PurpleAgentRemote.protocol.RunGame.Response
{
    public class RunGameEventArgs : EventArgs { }
}
