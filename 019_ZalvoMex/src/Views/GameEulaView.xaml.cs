using System.Windows;
using System.Windows.Controls;
using ZalvoMex.ViewModels;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

/// <summary>
/// GameEulaView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class GameEulaView : GameEulaViewBase
{
    public GameEulaView()
    {
        InitializeComponent();
    }
}
