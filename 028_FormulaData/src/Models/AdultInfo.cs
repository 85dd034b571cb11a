namespace Formula.Data.Models
{
    /// <summary>
    /// 양심표시 settings of the launcher config.
    /// </summary>
    public class AdultInfo
    {
    }
}
