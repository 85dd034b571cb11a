/*
 * Talk-tool sender. It builds the open-setting message from an attribute on the command's enum
 * field. It sends push-notification state and position as JSON text, using the base class's Send
 * with the talk code.
 */
using Formula.Agents.Models;
using Formula.Domain;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ZalvoMex.Services.Agent
{
    public class PurpleTalkSender : PurpleBoxSender, IPurpleTalkSender
    {
        private readonly JsonSerializerSettings _settings;

        public PurpleTalkSender(ILanleDorAgentService lanleDorAgentService) : base(lanleDorAgentService, PurpleBoxCode.Talk)
        {
            // StringEnumConverter writes enums as their member names, so an AlarmPosition goes out
            // as a name rather than a number; a bool goes out as JSON true or false.
            _settings = new JsonSerializerSettings { Converters = { new StringEnumConverter() } };
        }

        /// <summary>
        /// The argument is the one the command's enum field names.
        /// </summary>
        public PurpleBoxCommonMessage GetPurpleTalkSettingCommonMessage(PurpleTalkSettingCommand purpleTalkSettingCommand)
        {
            // Reads PurpleBoxArgumentAttribute from the enum field the value names; a field
            // without the attribute gives a null argument.
            var argument = typeof(PurpleTalkSettingCommand).GetField(purpleTalkSettingCommand.ToString())
                .GetCustomAttributes(typeof(PurpleBoxArgumentAttribute), false) is PurpleBoxArgumentAttribute[] attributes && attributes.Length > 0
                ? attributes[0].Argument
                : null;
            // Only builds the message; PurpleBoxService sends it through the agent with the talk
            // code.
            return new PurpleBoxCommonMessage(PurpleBoxCommands.OpenPurpleTalkSetting, arg: argument);
        }

        public void SetPushNotifyState(bool pushNotifyState)
        {
            Send(new PurpleBoxCommonMessage(PurpleBoxCommands.SetPushNotifyState, arg: GetCommonMessageString(pushNotifyState)));
        }

        public void SetPushPosition(ZalvoMex.Models.AlarmPosition alarmPosition)
        {
            Send(new PurpleBoxCommonMessage(PurpleBoxCommands.SetPushPosition, arg: GetCommonMessageString(alarmPosition)));
        }

        public string GetCommonMessageString(object info)
        {
            return JsonConvert.SerializeObject(info, _settings);
        }
    }
}
