/*
 * Routes a changed setting property to its handler. The outer dictionary is keyed by the setting's
 * runtime type and the inner one by property name; the current value is read by reflection and
 * handed to the handler.
 */
using System;
using System.Collections.Generic;
using Formula.Core.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Infrastructure {
    public class AppSettingMapping {
        #region Private Readonly Fields

        private readonly IDictionary<Type, SettingObject> _appSettingConfig;
        private readonly IDictionary<Type, IDictionary<string, IPropertyHandler>> _settingPropertyHandlers;

        #endregion

        public AppSettingMapping(IDictionary<Type, IDictionary<string, IPropertyHandler>> settingPropertyHandlers) {
            _settingPropertyHandlers = settingPropertyHandlers;
        }

        /// <summary>
        /// Hands a changed property's new value to the handler mapped to that property, if any.
        /// </summary>
        public void Handle(SettingObject setting, string propertyName) {
            // An unmapped type or name is ignored. A mapped name that is not a public property
            // makes GetProperty return null, and the call then throws.
            if (_settingPropertyHandlers.TryGetValue(setting.GetType(), out var handlers) && handlers.TryGetValue(propertyName, out var handler))
                handler.Handle(setting.GetType().GetProperty(propertyName).GetValue(setting));
        }
    }
}
