/*
 * Translates GameServiceStatus values into what is reported to the proxy: a control command for a
 * game whose update is under way, and a response code describing the game's state.
 * ToPurpleOnResponseCodeByStartGame adds one rule on top of ToPurpleOnResponseCode: TryToPlay,
 * which the general mapping reports as Playing, counts as Success when answering a start request.
 * Statuses that no case lists fall to None or Undefined instead of throwing.
 */
using Formula.Data.GameServices;

namespace Formula.Agents.PririTro.Models
{
    public static class GameServiceStatusExtensions
    {
        /// <summary>
        /// Its groups line up with ToPurpleOnResponseCode. The patching and revert-data statuses
        /// that return Update here are the ones reported there as Updating. ReinstallReady and
        /// RecoveringFiles, the two that return a file-level command here, are the ones reported
        /// there as CheckFiles.
        /// </summary>
        public static GameControlType ToGameControlTypeForUpdate(this GameServiceStatus gameServiceStatus)
        {
            switch (gameServiceStatus)
            {
                case GameServiceStatus.ReinstallReady:
                    return GameControlType.FileCheck;

                case GameServiceStatus.PatchFailed:
                case GameServiceStatus.Patching:
                case GameServiceStatus.PatchSkip:
                case GameServiceStatus.RevertDataPatching:
                case GameServiceStatus.RevertDataPatched:
                case GameServiceStatus.RevertDataPatchFailed:
                case GameServiceStatus.RevertDataPatchCanceled:
                case GameServiceStatus.RevertDataPatchSkip:
                    return GameControlType.Update;

                case GameServiceStatus.RecoveringFiles:
                    return GameControlType.RecoveringFiles;

                // Installs, downloads, playing and every other unlisted status give None.
                default:
                    return GameControlType.None;
            }
        }

        public static PurpleOnResponseCode ToPurpleOnResponseCodeByStartGame(
            this GameServiceStatus gameServiceStatus)
        {
            // Example: TryToPlay returns Success here but Playing from the general mapping.
            // LaunchingAfterUpdate still returns Playing, because only TryToPlay is special-cased.
            if (gameServiceStatus == GameServiceStatus.TryToPlay)
            {
                return PurpleOnResponseCode.Success;
            }

            return ToPurpleOnResponseCode(gameServiceStatus);
        }

        public static PurpleOnResponseCode ToPurpleOnResponseCode(this GameServiceStatus gameServiceStatus)
        {
            switch (gameServiceStatus)
            {
                case GameServiceStatus.TryToPlay:
                case GameServiceStatus.LaunchingAfterUpdate:
                    return PurpleOnResponseCode.Playing;

                case GameServiceStatus.GameRemoved:
                case GameServiceStatus.Removing:
                case GameServiceStatus.RemovingForUninstall:
                case GameServiceStatus.RemoveSkip:
                case GameServiceStatus.RemoveCanceled:
                case GameServiceStatus.RemoveFailed:
                // Downloads and installs that are still running are grouped with the removal
                // states, so such a game reports IsNotInstalled.
                case GameServiceStatus.Downloading:
                case GameServiceStatus.IsNotInstalled:
                case GameServiceStatus.PreparingUninstall:
                case GameServiceStatus.ReadyToInstall:
                case GameServiceStatus.InstallingFromExternal:
                case GameServiceStatus.InstallationPreparing:
                case GameServiceStatus.Installing:
                    return PurpleOnResponseCode.IsNotInstalled;

                case GameServiceStatus.NeedReinstall:
                    return PurpleOnResponseCode.NeedReinstall;

                case GameServiceStatus.NeedUpdate:
                    return PurpleOnResponseCode.NeedUpdate;

                case GameServiceStatus.Checking:
                case GameServiceStatus.PendingRevertDataPatch:
                    return PurpleOnResponseCode.Inspecting;

                // External installs in master or slave mode count as preparing to start, while
                // plain InstallingFromExternal counts as not installed.
                case GameServiceStatus.UpdateConfirmed:
                case GameServiceStatus.UpdateStarted:
                case GameServiceStatus.PreDifferenceDownload:
                case GameServiceStatus.Distributing:
                case GameServiceStatus.LaunchPreparing:
                case GameServiceStatus.ReinstallPreparing:
                case GameServiceStatus.InstallingFromExternalMaster:
                case GameServiceStatus.InstallingFromExternalSlave:
                    return PurpleOnResponseCode.PrepareStartedGame;

                // Only download and install failures give UpdateError; PatchFailed is reported as
                // Updating below.
                case GameServiceStatus.DownloadFailed:
                case GameServiceStatus.InstallFailed:
                    return PurpleOnResponseCode.UpdateError;

                case GameServiceStatus.ReinstallReady:
                case GameServiceStatus.RecoveringFiles:
                    return PurpleOnResponseCode.CheckFiles;

                case GameServiceStatus.PatchFailed:
                case GameServiceStatus.Patching:
                case GameServiceStatus.PatchSkip:
                case GameServiceStatus.RevertDataPatching:
                case GameServiceStatus.RevertDataPatched:
                case GameServiceStatus.RevertDataPatchFailed:
                case GameServiceStatus.RevertDataPatchCanceled:
                case GameServiceStatus.RevertDataPatchSkip:
                    return PurpleOnResponseCode.Updating;

                case GameServiceStatus.InstallationPaused:
                    return PurpleOnResponseCode.Paused;

                case GameServiceStatus.Pausing:
                    return PurpleOnResponseCode.Pausing;

                case GameServiceStatus.InstallationCanceled:
                    return PurpleOnResponseCode.Canceled;

                // This is the only status that maps to EndOfService.
                case GameServiceStatus.InstallableDateBlock:
                    return PurpleOnResponseCode.EndOfService;
            }

            // A status without a case, including one newly added to the enum, ends here as
            // Undefined.
            return PurpleOnResponseCode.Undefined;
        }
    }
}
