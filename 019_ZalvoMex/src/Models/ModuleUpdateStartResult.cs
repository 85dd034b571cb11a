/*
 * An immutable result of starting a module update: pod id, success, and whether the start was
 * forced.
 */
namespace ZalvoMex.Models
{
    public class ModuleUpdateStartResult
    {
        private readonly string _modulePodId;
        private readonly bool _isSuccess;
        private readonly bool _isForceStart;

        public ModuleUpdateStartResult(string modulePodId, bool isSuccess, bool isForceStart)
        {
            _modulePodId = modulePodId;
            _isSuccess = isSuccess;
            _isForceStart = isForceStart;
        }

        public bool IsSuccess => _isSuccess;
    }
}
