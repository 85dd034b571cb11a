using ReactiveUI;
using Splat;
using System.Windows.Controls;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 서버 점검 남은 시간 컨버터
    /// </summary>
    public partial class MaintenanceRemainingTimeConverter : IEnableLogger, IBindingTypeConverter
    {
        /// <summary>
        /// Default cap of 99, the largest value that fits two digits.
        /// </summary>
        private const int MaxHours = 99;
        private readonly int _maxHours;
    }
}
