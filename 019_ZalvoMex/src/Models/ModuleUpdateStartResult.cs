namespace ZalvoMex.Models
{
    /// <summary>
    /// Result of starting an update for a module.
    /// </summary>
    public class ModuleUpdateStartResult
    {
        private readonly string _modulePodId;
        private readonly bool _isSuccess;
        /// <summary>
        /// Marks a forced start.
        /// </summary>
        private readonly bool _isForceStart;
    }
}
