using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Core.Logging;
using ZalvoMex.Core.Services;
using ZalvoMex.Core.Services.Game;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.Telemetry;
using ZalvoMex.ViewModels;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

/// <summary>
/// GameEulaView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class GameEulaView : GameEulaViewBase
{
}
