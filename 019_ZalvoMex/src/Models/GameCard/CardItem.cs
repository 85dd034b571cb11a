/*
 * A reactive card entry whose identity is its id alone, so two cards with the same id are equal
 * whatever their card type.
 */
using ReactiveUI;
using System;

namespace ZalvoMex.Models.GameCard
{
    public partial class CardItem : ReactiveObject, IEquatable<CardItem>
    {
        private CardItemType _cardItemType;
        private readonly string _id;

        public CardItem(string id, CardItemType cardItemType)
        {
            _id = id;
            _cardItemType = cardItemType;
        }

        public string Id
        {
            get
            {
                return this._id;
            }
        }

        public bool Equals(CardItem other)
        {
            // This is an ordinal string comparison, and two null ids count as equal.
            return other != null && this._id == other._id;
        }
    }
}
