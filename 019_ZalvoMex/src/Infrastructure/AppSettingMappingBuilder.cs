/*
 * Collects property handlers per setting type through chained Map calls; Build then wraps the
 * collection in an AppSettingMapping.
 */
using System;
using System.Collections.Generic;
using Formula.Core.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Infrastructure {
    public class AppSettingMappingBuilder {

        #region Private Readonly Fields

        private readonly IDictionary<Type, SettingObject> _appSettingConfig;
        private readonly IDictionary<Type, IDictionary<string, IPropertyHandler>> _settingPropertyHandlers =
            new Dictionary<Type, IDictionary<string, IPropertyHandler>>();

        #endregion

        /// <summary>
        /// The property handlers of one setting type.
        /// </summary>
        public AppSettingMappingBuilder Map<TSource>(Action<SettingPropertyHandlerBuilder<TSource>> handlers) where TSource : SettingObject {
            var builder = new SettingPropertyHandlerBuilder<TSource>();
            handlers(builder);
            // Mapping the same type twice makes Add throw. The key is TSource itself, while the
            // mapping looks up a setting's runtime type, so an instance of a subclass finds no
            // handlers.
            _settingPropertyHandlers.Add(typeof(TSource), builder.Build());
            return this;
        }

        /// <summary>
        /// The mapping receives this dictionary itself, not a copy.
        /// </summary>
        public AppSettingMapping Build() => new AppSettingMapping(_settingPropertyHandlers);

    }
}
