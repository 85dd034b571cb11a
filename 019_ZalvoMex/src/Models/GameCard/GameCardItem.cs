/*
 * A game card keyed by its game. The base id is the string form of the GamePods value, so two
 * cards for the same game are equal under CardItem.Equals even when their image URIs differ.
 */
using Formula.Data.Game;

namespace ZalvoMex.Models.GameCard
{
    public class GameCardItem : CardItem
    {
        private string _imageUri;
        private string _backgroundImageUri;
        private string _fallbackImageUri;
        private string _backgroundFallbackImageUri;
        private bool _isDisplayableBackgroundImage;
        private readonly GamePods _gamePods;

        public GameCardItem(GamePods gamePods, string imageUri)
            : base(gamePods.ToString(), CardItemType.Game)
        {
            _gamePods = gamePods;
            _imageUri = imageUri;
        }

        public GamePods GamePods => _gamePods;

        public string ImageUri => _imageUri;
    }
}
