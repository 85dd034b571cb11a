namespace Formula.Services.Platform.Data.Login
{
    /// <summary>
    /// Content of a login answer; the program names it but reads nothing from it yet.
    /// </summary>
    public class LoginContent
    {
    }
}
