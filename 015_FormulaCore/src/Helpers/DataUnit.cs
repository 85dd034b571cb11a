namespace Formula.Core.Helpers
{
    /// <summary>
    /// Each value is the shift that turns bytes into the unit (1 KB = 1 &lt;&lt; 10 bytes).
    /// </summary>
    public enum DataUnit
    {
        B = 0,
        KB = 10,
        MB = 20,
        GB = 30,
        TB = 40,
    }
}
