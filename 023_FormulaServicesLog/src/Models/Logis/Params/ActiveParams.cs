/*
 * Empty parameter class with only a public parameterless constructor.
 */
namespace Formula.Services.Log.Models.Logis.Params
{
    public class ActiveParams
    {
        public ActiveParams() { }
    }
}
