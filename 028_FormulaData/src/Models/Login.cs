/*
 * Holds two URI strings, one for account creation and one for login trouble.
 */
namespace Formula.Data.Models
{
    public class Login
    {
        public string CreateAccountUri { get; set; }

        public string CantLoginUri { get; set; }
    }
}
