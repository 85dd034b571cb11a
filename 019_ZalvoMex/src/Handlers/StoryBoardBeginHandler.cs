/*
 * Starts a storyboard chosen by name: the new string is used as a resource key, looked up from the
 * element given at construction.
 */
using System.Windows;
using Formula.Core.Handlers;
using System.Windows.Media.Animation;

namespace ZalvoMex.Handlers {
    public class StoryBoardBeginHandler : PropertyHandler<string> {

        #region Private Fields

        private FrameworkElement _frameworkElement;

        #endregion

        public StoryBoardBeginHandler(FrameworkElement frameworkElement) {
            _frameworkElement = frameworkElement;
        }

        #region Methods --> Public

        /// <summary>
        /// Begins the storyboard resource of the element that has the given name.
        /// </summary>
        public override void Handle(string newProperty) {
            // TryFindResource also searches ancestors and application resources. A missing key, or
            // a resource of another type, does nothing.
            if (_frameworkElement.TryFindResource(newProperty) is Storyboard storyboard) {
                storyboard.Begin(_frameworkElement);
            }
        }

        #endregion
    }
}
