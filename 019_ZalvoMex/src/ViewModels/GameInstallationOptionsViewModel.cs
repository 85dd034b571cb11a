using Formula.Core.Extensions;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ReactiveUI;
using Splat;
using System.Reactive.Linq;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Storage;
using ZalvoMex.Core.Enums;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.10.29.] 게임 설치 옵션을 처리할 뷰 모델 <see cref="GameInstallationOptionView.xaml"/>
	/// </summary>
	public class GameInstallationOptionsViewModel : GameInstallationOptionViewModelBase
	{
		/// <summary>
		/// Subfolder of the download folder for installer files.
		/// </summary>
		private const string InstallerDownloadFolder = "Installer";
		/// <summary>
		/// Extra space factor: a 10,000 MB full install needs 13,000 MB free before the low-space
		/// warning clears.
		/// </summary>
		private const double ExtraInstalledSizeMultiple = 1.3;

		private long _installedFullSize;

		private bool _isLowDiskSpace;
		private bool _isMakeShortcut;
        private UpdateServerConnectStatus _updateServerConnectStatus;
        private string _programName;
	}
}
