using System;
using System.Linq;
using Formula.Core.Attributes;
using Formula.Core.Extensions;
using Formula.Data.Extensions;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Localization;
using Xunit;

namespace ZalvoMex.Tests.Data
{
    public class RegionAndPodTests
    {
        [Fact]
        public void Defined_game_pods_are_found_by_title()
        {
            var byTitle = GamePodExtensions.GetDefinedGamePodDictionary(x => x.GetAttribute<TitleAttribute>()?.Title);

            var titled = Enum.GetValues(typeof(DefinedGamePod)).Cast<DefinedGamePod>()
                .Where(x => x.GetAttribute<TitleAttribute>() != null).ToList();
            Assert.Equal(titled.Count, byTitle.Count);
            foreach (var pod in titled)
                Assert.Equal(pod, byTitle[pod.GetAttribute<TitleAttribute>().Title].DefinedGamePod);
            Assert.DoesNotContain(byTitle.Values, x => x.DefinedGamePod == DefinedGamePod.SDK);
            Assert.Null(GamePods.SDK.GetAttribute<TitleAttribute>());

            Assert.Equal(new LegacyGamePod("tl"), new LegacyGamePod("TL"));
            Assert.Equal(DefinedGamePod.None, new LegacyGamePod("unknown").DefinedGamePod);
        }
    }
}
