using System.Reactive.Linq;
using System.Windows.Input;
using Formula.View.Core;
using Formula.View.Core.Adorner;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services;
using System.Reactive.Subjects;
using ReactiveUI;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [20.08.21] 컨탠츠 Host ViewModel - <see cref="AdornerContentHost.xaml"/>
	/// </summary>
	public class AdornerContentHostViewModel : NGPViewModelBase, IAdornerContentHostViewModel
	{
		private readonly INavigateService _navigateService;
		/// <summary>
		/// Emits once the content host closes; the value says whether it was closed by the close
		/// button.
		/// </summary>
		private readonly Subject<bool> _onClosed=new Subject<bool>();
		private NGPViewModelBase _contentViewModel;
		private int _height;
		private bool _isCloseClicked;
        private bool _showClose;
		private int _width;
		/// <summary>
		/// When false, closing is blocked even if the close button is shown.
		/// </summary>
		private bool _canClose;
		private readonly ICommand _clickCommand;
		private ICommand _closeCommand;
	}
}
