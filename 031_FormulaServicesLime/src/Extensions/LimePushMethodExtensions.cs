/*
 * Reports whether a push method is one of the two timer kinds, ChatTimer or ChatMessageTimer; any
 * other value gives false.
 */
using Formula.Services.Lime.Data;

namespace Formula.Services.Lime.Extensions
{
    public static class LimePushMethodExtensions
    {
        public static bool IsChatTimer(this LimePushMethod method)
        {
            return method == LimePushMethod.ChatTimer ||
                   method == LimePushMethod.ChatMessageTimer;
        }
    }
}
