/*
 * Turns one layered JSON document into a list of GameConfig objects, one for each entry in the
 * games array of each game pod under the selected service network. For each game it merges
 * properties from the game entry, its pod, the service network section, the pod's gamePodDatas
 * entry and the document root, leaving out the grouping keys, into one flat object. That object is
 * then deserialized into a GameConfig.
 */
using Formula.Core;
using Formula.Data.Configs;
using Formula.Data.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Formula.Data.Game
{
    /// <summary>
    /// The service network given at construction decides which serviceNetworks section Parse reads.
    /// </summary>
    public class GameConfigParser : ConfigParser<IList<IGameConfig>>
    {
        private const string GamePodDatasRootKey = "gamePodDatas";
        private const string GamePodsRootKey = "gamePods";
        private const string GamePodKey = "gamePod";
        private const string GamesRootKey = "games";

        private readonly ServiceNetwork _serviceNetwork;

        public GameConfigParser(ServiceNetwork serviceNetwork, IConfigLogger configLogger)
            : base(configLogger)
        {
            _serviceNetwork = serviceNetwork;
        }

        protected override IList<IGameConfig> Parse(JObject jObject)
        {
            // GamePodDatas Root 와 Child Root 는 모든 Game 에 공통으로 항목이므로
            // GameConfig로 넘어가지 않도록 제거해준다.

            // serviceNetworks, gamePodDatas Child
            var _commonRootProperties = jObject.GetPropertiesAndExcept("serviceNetworks", GamePodDatasRootKey);
            var gamePodDatasValues = jObject.GetValueAsDictionary(GamePodDatasRootKey, GamePodKey);

            var serviceNetworkValues = GetServiceNetworkObject(jObject, _serviceNetwork);

            // serviceNetworks Child
            var serviceNetworkPodsRootProperties = serviceNetworkValues?.GetPropertiesAndExcept(GamePodsRootKey);
            var serviceNetworkGamePodValues = serviceNetworkValues?.GetValueAsDictionary(GamePodsRootKey, GamePodKey);

            var configs = new List<IGameConfig>();

            // A null pod dictionary, as when no service network section matched, gives an empty
            // list rather than an error.
            if (serviceNetworkGamePodValues == null)
                return configs;

            foreach (var serviceNetworkGamePodKeyValue in serviceNetworkGamePodValues)
            {
                // A pod with no gamePodDatas entry leaves gamePodSettingValue null, and the
                // null-conditional call below then adds nothing from that layer.
                gamePodDatasValues.TryGetConfigValue(serviceNetworkGamePodKeyValue.Key, out JToken gamePodSettingValue);

                // GamePodData.GamePod 제거
                var gameRootProperties = serviceNetworkGamePodKeyValue.Value
                    .GetPropertiesAndExcept(GamePodKey, GamesRootKey);

                // Each element of the pod's games array yields one config; because JObject throws
                // on duplicate property names, ConcatAndDistinct has to hand back uniquely named
                // properties.
                foreach (var gameValue in serviceNetworkGamePodKeyValue.Value.GetValueAsArray(GamesRootKey))
                {
                    // gameValue가 Array이므로 Array에 들어 있지 않은 나머지 프러퍼티를 각각의 Game에서 쓸수있도록 합친다
                    var totalConcatValue = new JObject(
                            ConcatAndDistinct(
                                gameValue.GetProperties(),
                                gameRootProperties,
                                serviceNetworkPodsRootProperties,
                                gamePodSettingValue?.GetProperties(),
                                _commonRootProperties
                        ));

                    // Round-tripping through a string lets Json.NET build the config with
                    // GameConfig's annotated constructor and apply its Populate defaults for keys
                    // that no layer supplies.
                    var config = JsonConvert.DeserializeObject<GameConfig>(totalConcatValue.ToString());
                    configs.Add(config);
                }
            }
            return configs;
        }
    }
}
