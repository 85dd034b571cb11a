/*
 * Receives config-parsing messages; ConfigParser sends every WriteLog call through it.
 */
namespace Formula.Data.Configs
{
    public interface IConfigLogger
    {
        void WriteLog(string message);
    }
}
