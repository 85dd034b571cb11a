/*
 * Forwards Build(game) to the builder's BuildUpdater; the builder is not null-checked, so a null
 * one fails only when Build runs.
 */
namespace Formula.Updaters
{
    using Formula.Data.Models;

    public class UpdaterDirector
    {
        private readonly IUpdaterBuilder _updaterBuilder;

        public UpdaterDirector(IUpdaterBuilder updaterBuilder)
        {
            _updaterBuilder = updaterBuilder;
        }

        /// <summary>
        /// Building
        /// </summary>
        public void Build(Game game)
        {
            _updaterBuilder.BuildUpdater(game);
        }
    }
}
