// ReSharper disable InconsistentNaming
namespace Formula.Data.Models
{
    public enum ExeEnableFlags
    {
        Disabled = 0,
        Enabled = 1,
        /// <summary>
        /// The value 2 is unused; stored numbers must match these values exactly.
        /// </summary>
        Suspended = 3,
        PreDownload = 4,           //사전 다운로드 및 설치
        EndOfService = 5,          //서비스 종료
    }
}
