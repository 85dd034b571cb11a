namespace Formula.Updaters.Data
{
    /// <summary>
    /// Starts at 1, so default(TinyUpdateMode), which is 0, names no member.
    /// </summary>
    public enum TinyUpdateMode
    {
        Sequential = 1, 
        Direct = 2,
        Separate = 3,
        FileCheck = 4, 
        Level = 5, // Level Based
    }
}
