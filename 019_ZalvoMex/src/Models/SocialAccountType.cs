namespace ZalvoMex.Models
{
    public enum SocialAccountType
    {
    }
}
