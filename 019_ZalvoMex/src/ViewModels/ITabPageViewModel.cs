namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// A page that <see cref="ZalvoMex.Controls.TabControl"/> lists as a tab.
    /// </summary>
    public interface ITabPageViewModel
    {
    }
}
