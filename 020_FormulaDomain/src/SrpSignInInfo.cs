/*
 * Holds account-and-password credentials together with the stay-signed-in flag required by
 * ISginInInfo.
 */
namespace Formula.Domain
{
    public class SrpSignInInfo : ISginInInfo
    {
        public string Account { get; set; }

        public string Password { get; set; }
        public bool IsStaySignedIn { get; set; }
    }
}
