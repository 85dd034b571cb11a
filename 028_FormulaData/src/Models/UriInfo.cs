/*
 * Pairs a URI string with a flag marking it as external.
 */
namespace Formula.Data.Models
{
    public class UriInfo
    {
        public string Uri { get; set; }

        public bool IsExternal { get; set; }
    }
}
