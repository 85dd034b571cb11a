using System.Windows.Data;
using System.Reactive;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 우측상단 계정 명 길이 표시 컨버터
    /// 실제로 보여지는 길이는 Account ControlView에서 정의하지만
    /// 해당 컨버터는 Font 등을 사용할때 원하는 길이를 설정할 수 있도록 처리
    /// </summary>
    public partial class MaxAccountNameConverter : IValueConverter
    {
        /// <summary>
        /// Default length limit when none is given. Longer names get LimitSuffix appended.
        /// </summary>
        private const int DefaultLimitLength = 16;
        private const string LimitSuffix = "...";
    }
}
