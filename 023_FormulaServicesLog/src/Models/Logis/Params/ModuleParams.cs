/*
 * Declares an empty class with no members, so instances carry nothing.
 */
namespace Formula.Services.Log.Models.Logis.Params
{
    public class ModuleParams
    {
    }
}
