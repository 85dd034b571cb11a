namespace ZalvoMex.Views.Bases
{
    /// <summary>
    /// Non-generic base of the view, so its XAML can name it. A part of a larger screen: it takes its data
    /// from the screen it sits in, so it is not the view of any one view model.
    /// </summary>
    public class SimpleGameInstallationOptionsViewBase : PurpleUserControlBase<Formula.View.Core.NGPViewModelBase>
    {
    }
}
