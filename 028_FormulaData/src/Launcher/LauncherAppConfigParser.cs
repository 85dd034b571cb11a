/*
 * Builds a LauncherAppConfig by flattening one JSON document. The top-level properties are merged
 * with those of the object for the configured service region and those of the object for the
 * configured service network. The merged object is then deserialized through the config's
 * JsonConstructor.
 */
using Formula.Core;
using Formula.Data.Configs;
using Formula.Data.Extensions;
using Formula.Data.Menu;
using Formula.Data.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Formula.Data.Launcher
{
    public class LauncherAppConfigParser : ConfigParser<LauncherAppConfig>
    {
        private readonly ServiceNetwork _serviceNetwork;
        private readonly ServiceRegionType _serviceRegion;

        public LauncherAppConfigParser(ServiceNetwork serviceNetwork, ServiceRegionType serviceRegion, IConfigLogger configLogger)
            : base(configLogger)
        {
            _serviceNetwork = serviceNetwork;
            _serviceRegion = serviceRegion;
        }

        /// <summary>
        /// "serviceNetworks" is removed from the top-level set so that the nested per-network
        /// blocks are not passed on as a constructor argument.
        /// </summary>
        protected override LauncherAppConfig Parse(JObject jObject)
        {
            // ServiceNetwork 를 제외한 프로퍼티들
            var dictProps = jObject.GetPropertiesAndExcept("serviceNetworks");

            // The region block is logged only when it contributes at least one property.
            var serviceRegionObj = GetServiceRegionObject(jObject, _serviceRegion);
            var serviceRegionProps = serviceRegionObj.GetProperties();
            if (serviceRegionProps != null && serviceRegionProps.Any())
                WriteLog($"[ServiceRegion: {_serviceRegion}] {serviceRegionObj}");

            // serviceNetwork 에 해당하는 엔진 환경설정
            var serviceNetworkSettingNcgameProps = GetServiceNetworkObject(jObject, _serviceNetwork).GetProperties();

            // Network properties come first, then region, then top-level. ConcatAndDistinct
            // resolves names that appear in more than one source before the JObject is built,
            // turned into a string and deserialized.
            return JsonConvert.DeserializeObject<LauncherAppConfig>($"{new JObject(ConcatAndDistinct(serviceNetworkSettingNcgameProps, serviceRegionProps, dictProps))}");
        }
    }
}
