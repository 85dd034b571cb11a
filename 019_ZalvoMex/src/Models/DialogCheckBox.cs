using System;

namespace ZalvoMex.Models
{
    /// <summary>
    /// Checkbox in a dialog. Its action receives the checked state.
    /// </summary>
    public class DialogCheckBox
    {
        private readonly string _content;
        private readonly Action<bool> _checkedAction;
    }
}
