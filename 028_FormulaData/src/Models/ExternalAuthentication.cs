/*
 * One flag per external provider, Facebook and Google, both false by default.
 */
namespace Formula.Data.Models
{
    public class ExternalAuthentication
    {
        public bool Facebook { get; set; }

        public bool Google { get; set; }
    }
}
