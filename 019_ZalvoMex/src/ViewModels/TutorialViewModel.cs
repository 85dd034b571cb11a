using System.Threading.Tasks;
using System.Windows.Input;
using Formula.Data.Menu;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ReactiveUI;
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
        /// <summary>
        /// File storage key of the flag set once the tutorial has been stepped through.
        /// </summary>
        private const string TutorialCompletedKey = "Tutorial_Completed";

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

        public TutorialViewModel(ILogHandler logHandler, INavigationViewContext navigationViewContext, IFileStorageService fileStorageService)
        {
            _logHandler = logHandler;
            _navigationViewContext = navigationViewContext;
            _fileStorageService = fileStorageService;
            // One step for each menu group of the navigation bar, in the bar's order.
            _tutorialSteps = new[] { nameof(MenuGroup.Main), nameof(MenuGroup.MyService), nameof(MenuGroup.Game), nameof(MenuGroup.Setting) };
            _maxStep = _tutorialSteps.Length - 1;
            _nextStepCommand = ReactiveCommand.Create(NextStep);
        }

        /// <summary>
        /// The menu the current step points at.
        /// </summary>
        public string CurrentMenuId
        {
            get => _currentMenuId;
            private set => this.RaiseAndSetIfChanged(ref _currentMenuId, value);
        }

        public int CurrentDisplayStep
        {
            get => _currentDisplayStep;
            private set => this.RaiseAndSetIfChanged(ref _currentDisplayStep, value);
        }

        public int MaxStep => _maxStep;

        /// <summary>
        /// Moves to the next step; past the last one the tutorial is marked done and closes.
        /// </summary>
        public ICommand NextStepCommand => _nextStepCommand;

        /// <summary>
        /// The tutorial is shown until it has once been stepped through to the end.
        /// </summary>
        public override async Task<bool> CheckIfNeedShowAsync()
        {
            return !await _fileStorageService.GetObjectOrDefaultValueAsync(TutorialCompletedKey, () => false);
        }

        public override Task PreShowAsync()
        {
            SetStep(0);
            return Task.CompletedTask;
        }

        private void NextStep()
        {
            if (_currentDisplayStep < _maxStep)
            {
                SetStep(_currentDisplayStep + 1);
                return;
            }

            _fileStorageService.AddOrUpdateObjectSync(TutorialCompletedKey, true);
            _logHandler?.WriteLog($"[{nameof(TutorialViewModel)}] completed");
            Close();
        }

        private void SetStep(int step)
        {
            CurrentDisplayStep = step;
            CurrentMenuId = _tutorialSteps[step];
        }
    }
}
