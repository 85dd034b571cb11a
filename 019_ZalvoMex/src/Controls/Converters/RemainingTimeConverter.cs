using System.Reactive.Disposables;
using System.Reactive.Linq;

using Formula.Domain.Games;

using ReactiveUI;

using ZalvoMex.Localization.WPF.Converters;
using ZalvoMex.Services.PurpleOn;

using Splat;

namespace ZalvoMex.Controls.Converters
{
    public class RemainingTimeConverter : IEnableLogger, IBindingTypeConverter
    {
        /// <summary>
        /// Upper bound on hours; the readonly _maxHours below can only be set during construction.
        /// </summary>
        private const int MaxHours = 99;

        private readonly int _maxHours;
    }
}
