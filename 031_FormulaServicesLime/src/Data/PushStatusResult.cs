/*
 * Holds a single push status flag as plain data.
 */
namespace Formula.Services.Lime.Data
{
    public class PushStatusResult
    {
        public bool PushStatus { get; set; }
    }
}
