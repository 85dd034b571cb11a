/*
 * Holds a language file name and a localization file name.
 */
namespace ZalvoMex.Models
{
    public class LocalizationFileInfo
    {
        private string _languageFile;
        private string _localizationFile;
    }
}
