using Formula.Services.Platform.Sts.Data;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 강제 퇴장
    /// </summary>
    public class UserKick
    {
        /// <summary>
        /// Null means that no kick reason was given.
        /// </summary>
        private readonly KickReason? _kickReason;
    }
}
