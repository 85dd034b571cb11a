/*
 * Operations PurpleBoxService offers: run the box, hand the signed-in user's token to the box or
 * the talk tool, and send talk setting commands. In that class the go-to command and the benchmark
 * throw NotSupportedException.
 */
using Formula.Domain;

using System.Threading.Tasks;

using ZalvoMex.Models;
using ZalvoMex.Services.Modules;
using Formula.Agents.Models;

namespace ZalvoMex.Services.Agent
{
    public interface IPurpleBoxService
    {
        Task<bool> ExecutePurpleBoxAsync(PurpleBoxExecuteContext purpleBoxExecuteContext);
        Task SendPurpleTalkTokenAsync();
        Task SendPurpleBoxTokenAsync();
        Task SendPurpleTalkSettingCommandAsync(PurpleTalkSettingCommand purpleTalkSettingCommand);
        Task SendPurpleTalkGoToCommandAsync(object info, ModuleExecuteOption moduleExecuteOption = ModuleExecuteOption.Foreground);
        Task RunBenchmarkAsync(string appGroupCode);
    }
}
