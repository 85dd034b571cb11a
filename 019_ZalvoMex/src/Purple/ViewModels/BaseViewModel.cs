using ReactiveUI;

namespace Purple.ViewModels
{
    /// <summary>
    /// Base of the Purple form view models.
    /// </summary>
    public class BaseViewModel : ReactiveObject
    {
    }
}
