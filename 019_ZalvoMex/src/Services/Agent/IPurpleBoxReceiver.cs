/*
 * Methods a box reply's Command may name; PurpleBoxHandler calls them by reflection, ignoring
 * case.
 */
namespace ZalvoMex.Services.Agent
{
    public interface IPurpleBoxReceiver
    {
        void GetToken(string arg);
    }
}
