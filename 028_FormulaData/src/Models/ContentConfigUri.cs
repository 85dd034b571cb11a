namespace Formula.Data.Models
{
    /// <summary>
    /// Address a content config (menu, L10N, domain, EULA lists) is loaded from.
    /// </summary>
    public class ContentConfigUri
    {
        /// <summary>
        /// The content's alias at the content service; the region settings key their content
        /// mappings by it too.
        /// </summary>
        public string Alias { get; set; }
    }
}
