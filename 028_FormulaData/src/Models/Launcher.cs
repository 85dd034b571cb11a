namespace Formula.Data.Models
{
    public class Launcher
    {
    }
}
