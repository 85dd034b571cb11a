using System;
using Formula.Core.Extensions;
using Formula.Core.Services;
using Formula.Domain;
using Formula.Services.Log.Extensions;
using Formula.Services.Platform.Services;
using Formula.Services.Platform.Services.SubUserService;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 서브 계정 유저
    /// </summary>
    public class SubUser : PurpleUserBase, System.IEquatable<SubUser>
    {
        /// <summary>
        /// Used to sign this sub user in again and to sign it out.
        /// </summary>
        private SubSignInService _subSignInService;
        private ISubUserInfoService _subUserInfoService;
    }
}
