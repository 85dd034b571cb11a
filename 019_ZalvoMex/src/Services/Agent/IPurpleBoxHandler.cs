/*
 * Dispatch point for a tool's reply: PurpleBoxHandler and PurpleTalkHandler route its Command to a
 * receiver method.
 */
using Formula.Agents.Models;

namespace ZalvoMex.Services.Agent
{
    public interface IPurpleBoxHandler
    {
        void ExecuteFunction(PurpleBoxCommonResponseMessage purpleBoxCommonMessage);
    }
}
