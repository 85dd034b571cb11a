/*
 * A GameUserCharacter subtype with its own private class id field.
 */
using ReactiveUI;

namespace ZalvoMex.Models.GameUsers
{
    public class L2MGameUserCharacter : GameUserCharacter
    {
        private string _classId;
    }
}
