namespace Formula.Updaters
{
    using Formula.Data.Models;

    public interface IUpdaterBuilder
    {
        /// <summary>
        /// Initialising updater with current game
        /// </summary>
        void BuildUpdater(Game game);

        /// <summary>
        /// Геттеры
        /// </summary>
        IUpdater GetUpdater();
    }
}
