using Formula.Domain;

namespace ZalvoMex.Services
{
    public interface IAppLanguageController
    {
        /// <summary>
        /// Takes a language for the launcher: kept in the general setting, used for its texts and
        /// told to the programs beside it.
        /// </summary>
        void ChangeLanguage(AppLanguage language);
    }
}
