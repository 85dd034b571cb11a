/*
 * The text, label ids, buttons, countdown, check box and option flags that describe one dialog's
 * content. Title and message can each be given as text or as a label id, and the dialog has up to
 * two button captions.
 */
namespace ZalvoMex.Models
{
    public class DialogContent
    {
        private string _title;
        private string _oldPassword;
        private string _message;
        private string _warning;
        private string _thumbnail;
        private DialogCountdown _countdown;
        private DialogCheckBox _checkBox;
        private bool _isVisibleOtp;
        private string _firstButtonText;
        private string _secondButtonText;
        private bool _useSafeMode;
        private bool _useOcr;
        private string _titleLabelId;
        private string _messageLabelId;
    }
}
