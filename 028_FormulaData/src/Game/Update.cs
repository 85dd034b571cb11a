namespace Formula.Data.Game
{
    /// <summary>
    /// An update of a game's app group, as the update centre names it.
    /// </summary>
    public class Update
    {
        private readonly string _appGroupCode;

        public Update(string appGroupCode)
        {
            _appGroupCode = appGroupCode;
        }

        public string AppGroupCode() => _appGroupCode;
    }
}
