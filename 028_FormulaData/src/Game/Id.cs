namespace Formula.Data.Game
{
    /// <summary>
    /// Base of the string ids of games.
    /// </summary>
    public abstract class Id
    {
        protected Id(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
