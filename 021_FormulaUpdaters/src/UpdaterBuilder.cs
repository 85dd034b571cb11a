/*
 * Holds one injected updater: BuildUpdater initialises it for a game and GetUpdater returns that
 * same instance.
 */
namespace Formula.Updaters
{
    using System;
    using Formula.Data.Models;

    public class UpdaterBuilder : IUpdaterBuilder
    {
        private readonly IUpdater _updater;

        public UpdaterBuilder(IUpdater updater)
        {
            _updater = updater ?? throw new ArgumentNullException(nameof(updater));
        }

        /// <summary>
        /// Initialising updater with current game
        /// </summary>
        public void BuildUpdater(Game game)
        {
            // Each call re-initialises the same shared updater rather than creating a new one.
            _updater.Init(game);
        }

        /// <summary>
        /// Геттеры
        /// </summary>
        public IUpdater GetUpdater()
        {
            return _updater;
        }
    }
}
