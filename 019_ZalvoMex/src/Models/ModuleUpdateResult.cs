namespace ZalvoMex.Models
{
    /// <summary>
    /// Result of updating one module.
    /// </summary>
    public class ModuleUpdateResult
    {
        private readonly string _modulePodId;
        private readonly bool _isSuccess;
        /// <summary>
        /// Success can be true without an update when nothing changed.
        /// </summary>
        private readonly bool _isUpdated;
        private readonly ModuleServiceStatus _moduleServiceStatus;
    }
}
