namespace Formula.Data.Models
{
    /// <summary>
    /// Address a content config (menu, L10N, domain, EULA lists) is loaded from.
    /// </summary>
    public class ContentConfigUri
    {
    }
}
