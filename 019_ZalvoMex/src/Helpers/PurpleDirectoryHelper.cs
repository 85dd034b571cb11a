/*
 * Holds folder name constants: Downloads, a company folder, the image, CEF and PurpleBox cache
 * folders, Temp and RequirementPackages.
 */
namespace ZalvoMex.Helpers;

public static class PurpleDirectoryHelper {

    #region Private Constant Fields

    private const string DownloadFolderName = "Downloads";
    private const string CompanyFolderName = "PRIRAVIO";
    private const string ImageCacheFolderName = "Image";
    private const string CefCacheFolderName = "CefCache";
    private const string PurpleBoxCacheFolderName = "PurpleBox";
    private const string TempFolderName = "Temp";
    private const string RequirementPackages = "RequirementPackages";

    #endregion

}
