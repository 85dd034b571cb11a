/*
 * An immutable result of a module update that carries its pod id, a success flag, an updated flag
 * and the service status.
 */
namespace ZalvoMex.Models
{
    public class ModuleUpdateResult
    {
        private readonly string _modulePodId;
        private readonly bool _isSuccess;
        private readonly bool _isUpdated;
        private readonly ModuleServiceStatus _moduleServiceStatus;

        /// <summary>
        /// Success and updated are separate flags, so an update can succeed without having changed
        /// anything.
        /// </summary>
        public ModuleUpdateResult(string modulePodId, bool isSuccess, bool isUpdated, ModuleServiceStatus moduleServiceStatus)
        {
            _modulePodId = modulePodId;
            _isSuccess = isSuccess;
            _isUpdated = isUpdated;
            _moduleServiceStatus = moduleServiceStatus;
        }

        public string ModulePodId => _modulePodId;

        public bool IsSuccess => _isSuccess;

        public ModuleServiceStatus ModuleServiceStatus => _moduleServiceStatus;
    }
}
