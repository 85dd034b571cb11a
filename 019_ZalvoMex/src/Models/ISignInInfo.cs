namespace ZalvoMex.Models
{
    public interface ISignInInfo
    {
    }
}
