namespace ZalvoMex.Views
{
    using Bases;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Formula.View.Core;
    using Common.Constants;
    using Common.Extensions;
    using ReactiveUI;

    /// <summary>
    /// Interaction logic for SimpleStartView.xaml
    /// </summary>
    public partial class SimpleStartView : SimpleStartViewBase, IComponentConnector
    {

    }
}
