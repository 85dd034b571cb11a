using Formula.Core.Types;
using System.Collections.Generic;

namespace Formula.Core.Models
{
  /// <summary>
  /// 물리적 드라이브의 정보를 담는 모델 클래스입니다.
  /// </summary>
  public class PhysicalDiskInfo
  {
    /// <summary>
    /// Parameterless so the model can be filled property by property.
    /// </summary>
    public PhysicalDiskInfo()
    {
    }

    /// <summary>
    /// 디스크 모델명
    /// </summary>
    public string Model { get; set; }

    /// <summary>
    /// 디스크 인덱스
    /// </summary>
    public string Index { get; set; }

    /// <summary>
    /// 디스크 미디어 타입
    /// </summary>
    public PhysicalDiskMediaType MediaType { get; set; }

    /// <summary>
    /// 디스크 연결 타입
    /// </summary>
    public PhysicalDiskBusType BusType { get; set; }

    /// <summary>
    /// 파티션 이름들
    /// </summary>
    public HashSet<string> Partitions { get; } = new HashSet<string>();
  }
}
