using System.Threading.Tasks;
using Formula.Data.GameServices;

namespace Formula.Install
{
    /// <summary>
    /// Client Installer
    /// </summary>
    public interface IClientInstaller
    {
        /// <summary>
        /// Execute install
        /// </summary>
        /// <returns><see cref="GameServiceStatus"/></returns>
        Task<GameServiceStatus> ExecuteAsync();
    }
}
