using System.Windows;
using Formula.Core.Handlers;

namespace ZalvoMex.Handlers {
    public class StoryBoardBeginHandler : PropertyHandler<string> {

        #region Private Fields

        /// <summary>
        /// Element whose storyboard is started when the property changes.
        /// </summary>
        private FrameworkElement _frameworkElement;

        #endregion

    }
}
