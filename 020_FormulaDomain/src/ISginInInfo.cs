/*
 * Common sign-in contract holding a read-write stay-signed-in flag, implemented by both credential
 * classes here.
 */
namespace Formula.Domain
{
    public interface ISginInInfo
    {
        bool IsStaySignedIn { get; set; }
    }
}
