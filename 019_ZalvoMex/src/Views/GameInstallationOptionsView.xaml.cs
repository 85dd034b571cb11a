using System.Windows.Controls;
using ZalvoMex.Services.Install.InstallOptions;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class GameInstallationOptionsView : GameInstallationOptionsViewBase
{
}
