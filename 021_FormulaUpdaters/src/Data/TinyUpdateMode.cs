/*
 * Update modes with explicit values 0 to 5; None, at 0, is the default value.
 */
namespace Formula.Updaters.Data
{
    public enum TinyUpdateMode
    {
        None = 0,
        Sequential = 1, 
        Direct = 2,
        Separate = 3,
        FileCheck = 4, 
        Level = 5, // Level Based
    }
}
