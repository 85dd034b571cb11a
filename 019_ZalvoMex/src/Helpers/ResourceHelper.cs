/*
 * Holds pack URIs into the PurpleStyles assembly, including its noimage.png skin asset, plus the
 * asset folder name, the Default fallback folder and the icon file name.
 */
namespace ZalvoMex.Helpers;

public static class ResourceHelper {

    #region Private Constant Fields

    private const string NoImageFilePath =
        "pack://application:,,,/PurpleStyles;component/Assets/Skin/Default/noimage.png";
    private const string PurpleStylesComponent = "pack://application:,,,/PurpleStyles;component";
    private const string PurpleAssetFolder = "purple-asset";
    private const string DefaultGameFeatureFallbackPath = "Default";
    private const string IconFile = "icon.ico";

    #endregion

}
