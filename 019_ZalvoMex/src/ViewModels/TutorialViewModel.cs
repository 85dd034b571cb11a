using System.Windows.Input;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.ViewModels.Bases;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Front view that steps through a fixed list of tutorial steps.
    /// </summary>
    public class TutorialViewModel : FrontViewModelBase
    {
        private readonly ILogHandler _logHandler;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IFileStorageService _fileStorageService;
        private readonly string[] _tutorialSteps;
        private string _currentMenuId;
        /// <summary>
        /// The displayed step is tracked apart from _maxStep, so progress can be checked against
        /// the upper bound.
        /// </summary>
        private int _currentDisplayStep;
        private int _maxStep;
        private readonly ICommand _nextStepCommand;
    }
}
