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

        private readonly IDictionary<string, IPropertyHandler> _propertyHandlers;

        #endregion

    }
}
