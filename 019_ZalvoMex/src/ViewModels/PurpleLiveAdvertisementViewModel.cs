/*
 * Popup view model for a live-room advertisement, holding the room info, app group code,
 * ignore-today flag, enter-room command and the popup window's location.
 */
using System.Reactive.Linq;
using System.Windows.Input;
using Formula.Services.Platform.Data.Lime;
using Formula.Storage;
using Formula.View.Core;
using ZalvoMex.Services.Agent;
using ZalvoMex.ViewModels.Bases;

namespace ZalvoMex.ViewModels
{
    public class PurpleLiveAdvertisementViewModel : PopupViewModelBase
    {
        private readonly IPurpleBoxService _purpleBoxService;
        private readonly IFileStorageService _fileStorageService;
        private RecentPublicRoomInfoResponse _roomInfo;
        private string _appGroupCode;
        private bool _isSetIgnoreToday;
        private readonly ICommand _enterRoomCommand;
        private PopupWindowLocation _purpleLivePopupWindowLocation;
    }
}
