/*
 * Talk-tool sender: besides the token, it builds setting-page messages and sends push settings,
 * turning values into text with GetCommonMessageString.
 */
using Formula.Agents.Models;
using Formula.Domain;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Agent
{
    public interface IPurpleTalkSender : IPurpleBoxSender
    {
        PurpleBoxCommonMessage GetPurpleTalkSettingCommonMessage(PurpleTalkSettingCommand purpleTalkSettingCommand);

        void SetPushNotifyState(bool pushNotifyState);
        void SetPushPosition(AlarmPosition alarmPosition);
        string GetCommonMessageString(object info);
    }
}
