/*
 * State of the advertisement popup: the advertisement info and its items, the current item's
 * number against a maximum, an ignore-today flag with its storage key, the advertisement kinds,
 * and commands to close, ignore today, move to an item and open an address.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Windows.Input;
using Formula.Core;
using Formula.Data.GameServices;
using Formula.Services.Platform.Data.Contents;
using Formula.Services.Platform.Extensions;
using Formula.Storage;
using ZalvoMex.Cef;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels.Bases;
using Splat;
using ReactiveUI;
using Formula.Infrastructure.Logging;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.10.25] 광고 팝업 ViewModel. <see cref="AdvertisementView.xaml"/>
	/// </summary>
	public class AdvertisementViewModel : PopupViewModelBase
	{
		private readonly IFileStorageService _fileStorageService;
		private readonly ZalvoMex.Services.Game.IGameUserContext _gameUserContext;
		private readonly ILogDHandler _logDHandler;
		private readonly AppManager _appManager;
		private readonly ZalvoMex.Services.WebService.IWebContentsController _webContentsController;
		/// <summary>
		/// A set of strings, so adding an entry already present leaves it as it is and each entry
		/// is kept once.
		/// </summary>
		private readonly HashSet<string> _logDSet;

		private AdvertisementInfo _advertisementInfo;
		private AdvertisementItemInfo _currentAdvertisementItem;
		private int _currentItemNumber;
		private bool _isSetIgnoreToday;
		private int _maximumItemNumber;
		private string _storageKey;

		private readonly ICommand _closeCommand;
		private readonly ICommand _ignoreTodayCommand;
		private readonly ICommand _navigateToItemCommand;
		private readonly ICommand _openUriCommand;

		private AdvertisementKinds _advertisementKinds;
		/// <summary>
		/// An ObservableCollection, so adding or removing items raises collection-change
		/// notifications for bound lists.
		/// </summary>
		private readonly ObservableCollection<AdvertisementItemInfo> _advertisementItemInfos;
	}
}
