/*
 * Switches the static RenderTier property to hardware or software, and names 60 and 30 as the
 * frame rates that go with those tiers.
 */
using Formula.Services.Log.Handlers;
using ZalvoMex.Natives;

namespace ZalvoMex.Helpers {
    public static partial class GlobalRenderManager {

        #region Public Constant Fields

        public const int SoftwareRenderingFrameRate = 30;
        public const int HardwareRenderingFrameRate = 60;

        #endregion

        #region Private Static Fields

        private static ILogHandler _logHandler;
        private static bool _isInitialized;
        /// <summary>
        /// Nullable, so "no tier chosen yet" is distinct from either tier.
        /// </summary>
        private static RenderTier? _renderTier;

        #endregion

        #region Methods --> Public

        public static void SetHardwareRendering() {
            RenderTier = RenderTier.Hardware;
        }

        public static void SetSoftwareRendering() {
            RenderTier = RenderTier.Software;
        }

        #endregion

    }
}
