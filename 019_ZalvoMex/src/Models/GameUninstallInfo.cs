/*
 * The name, files, paths, product name and registry info used to uninstall a game.
 */
namespace ZalvoMex.Models
{
    public class GameUninstallInfo
    {
        private string _name;
        private string _executeFile;
        private string _installationPath;
        private string[] _deleteItems;
        private string _productName;
        private UninstallRegistryInfo _uninstallRegistryInfo;
    }
}
