namespace ZalvoMex.Common.Navigation
{
    /// <summary>
    /// The view model of the main navigation bar.
    /// </summary>
    public interface IMainNavigationViewModel
    {
    }
}
