using System;
using System.Collections.Generic;
using Formula.Core.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Infrastructure {
    public class AppSettingMapping {
        #region Private Readonly Fields

        /// <summary>
        /// Each setting type maps to its config object and to its property handlers, keyed by
        /// property name.
        /// </summary>
        private readonly IDictionary<Type, SettingObject> _appSettingConfig;
        private readonly IDictionary<Type, IDictionary<string, IPropertyHandler>> _settingPropertyHandlers;

        #endregion
    }
}
