using System;
using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    /// <summary>
    /// Game account profile from a publisher.
    /// </summary>
    public class GameUserInfo
    {
        private string _publisher;
        private string _userName;
        private string _email;
        private DateTime _birthday;
    }
}
