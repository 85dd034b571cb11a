namespace ZalvoMex.PurpleInput
{
    /// <summary>
    /// A keyboard shortcut set in the options.
    /// </summary>
    public class ShortcutKey
    {
    }
}
