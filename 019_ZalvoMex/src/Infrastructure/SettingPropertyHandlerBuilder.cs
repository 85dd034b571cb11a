using System.Collections.Generic;
using Formula.Core.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Infrastructure {
    /// <summary>
    /// Collects property handlers for one setting type, keyed by property name; the same name twice
    /// conflicts.
    /// </summary>
    public class SettingPropertyHandlerBuilder<TSource> where TSource : SettingObject {

        #region Private Readonly Fields

        private readonly IDictionary<string, IPropertyHandler> _propertyHandlers = new Dictionary<string, IPropertyHandler>();

        #endregion

        /// <summary>
        /// The handler of one property of the setting; a second one for the same name throws.
        /// </summary>
        public SettingPropertyHandlerBuilder<TSource> Add(string propertyName, IPropertyHandler handler) {
            _propertyHandlers.Add(propertyName, handler);
            return this;
        }

        public IDictionary<string, IPropertyHandler> Build() => _propertyHandlers;

    }
}
