/*
 * Holds the state for editing a shortcut key: the typed key, an editing state and an error
 * message, alongside a regex and an agent service. Change, apply and cancel commands are kept as
 * fields.
 */
using System.Text.RegularExpressions;
using System.Windows.Input;
using Formula.View.Core;
using MvvmDialogs;
using ZalvoMex.Core.Enums;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.ViewModels.Settings.OptionControls;

public class OptionPurpleHideViewModel : NGPViewModelBase
{
    private readonly Regex _bossKeyRegex;
    private readonly ILanleDorAgentService _lanleDorAgentService;
    private EditingState _editingState;
    private string _errorMessage;
    private string _shortcutInputKey;
    private readonly ICommand _changeShortCutCommand;
    private readonly ICommand _applyShortCutCommand;
    private readonly ICommand _cancelShortCutCommand;

    /// <summary>
    /// Only the change command is exposed; the apply and cancel commands stay private fields.
    /// </summary>
    public ICommand ChangeShortCutCommand => _changeShortCutCommand;
}
