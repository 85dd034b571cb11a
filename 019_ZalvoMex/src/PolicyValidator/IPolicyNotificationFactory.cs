/*
 * Builds the notice for a game's deficient policy and records each game's open date.
 */
using System;
using Formula.Data.Game;

namespace ZalvoMex.PolicyValidator
{
    public interface IPolicyNotificationFactory
    {
        PolicyNotification Create(IGameConfig gameConfig, DeficientPolicy deficientPolicy);

        void AddOrUpdateGameOpenDate(string gameId, DateTime openDate);
    }
}
