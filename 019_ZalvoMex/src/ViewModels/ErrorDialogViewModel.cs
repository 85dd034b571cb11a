using System;
using System.Windows.Input;
using MvvmDialogs;
using ZalvoMex.ViewModels.Bases;
using ZalvoMex.Handlers;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.09.29.] 웹 컨텐츠를 제대로 받지 못했을 때 뜨는 오류 창 제어용 뷰 모델 <see cref="ErrorDialogView.xaml"/>
	/// </summary>
	public class ErrorDialogViewModel : DialogViewModelBase
	{
		private readonly IDialogService _dialogService;
		private string _detailMessage;
		/// <summary>
		/// Shown with the error so the failed request can be traced.
		/// </summary>
		private string _trackingId;
		private readonly ICommand _closeCommand;
		private readonly ICommand _showDetailCommand;
		private Exception _exception;
		private bool _showDetail;
	}
}
