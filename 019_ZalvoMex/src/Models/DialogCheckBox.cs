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

        public string Content => _content;

        /// <summary>
        /// Hands the checked state to the action, if there is one.
        /// </summary>
        public void Report(bool isChecked) => _checkedAction?.Invoke(isChecked);
    }
}
