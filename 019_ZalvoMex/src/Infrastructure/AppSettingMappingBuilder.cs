using System;
using System.Collections.Generic;
using Formula.Core.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Infrastructure {
    public class AppSettingMappingBuilder {

        #region Private Readonly Fields

        private readonly IDictionary<Type, SettingObject> _appSettingConfig;
        private readonly IDictionary<Type, IDictionary<string, IPropertyHandler>> _settingPropertyHandlers;

        #endregion

    }
}
