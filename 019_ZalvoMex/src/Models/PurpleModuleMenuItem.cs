/*
 * A module-backed menu item that holds its module pod and the module service status.
 */
using Formula.Data.Modules;
using ReactiveUI;

namespace ZalvoMex.Models
{
    /// <summary>
    /// 추가기능을 사용하는 메뉴.
    /// </summary>
    public class PurpleModuleMenuItem : PurpleBadgedMenuItem
    {
        private ModulePods _modulePod;
        private ModuleServiceStatus _moduleServiceStatus;
    }
}
