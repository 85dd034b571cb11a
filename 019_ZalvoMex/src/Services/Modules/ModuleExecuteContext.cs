using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// Options passed when running a module; PurpleBoxExecuteContext extends it with a string
    /// parameter.
    /// </summary>
    public class ModuleExecuteContext
    {
        private ModuleExecuteOption _executeOption;
        private readonly bool _isEnabled;

        public ModuleExecuteOption ExecuteOption
        {
            get => _executeOption;
            set => _executeOption = value;
        }
    }
}
