/*
 * Observable model that holds a game's text language and voice language.
 */
using Formula.Domain;
using Newtonsoft.Json;
using ReactiveUI;

namespace ZalvoMex.Models
{
    public class GameLanguage : ReactiveObject
    {
        private AppLanguage _testLanguage;
        private AppLanguage _voiceLanguage;
    }
}
