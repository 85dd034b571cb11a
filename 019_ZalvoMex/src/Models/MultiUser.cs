/*
 * An immutable user entry with a key, contact details, an age, a default flag and a game
 * character.
 */
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Models
{
    public class MultiUser
    {
        private readonly string _userKey;
        private readonly string _userName;
        private readonly string _email;
        private readonly string _phone;
        private readonly string _filteredLabel;
        private readonly int _age;
        private readonly bool _isDefault;
        private readonly GameUserCharacter _character;
    }
}
