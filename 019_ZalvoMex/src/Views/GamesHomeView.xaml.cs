using ZalvoMex.Views.Bases;
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Services.Graphics;
using ZalvoMex.UI.Common;
using ZalvoMex.Models;
using ZalvoMex.Services.Common;
using ZalvoMex.ViewModels;
using System.Media;

namespace ZalvoMex.Views
{
    public partial class GameHomeView : GameHomeViewBase
    {
    }
}
